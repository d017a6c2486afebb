/*
 * Builds a two-state machine on Start, idle to attack on SeePlayer and attack back to idle on
 * NoSeePlayer, then passes the player and this object to the manager every frame.
 */
using UnityEngine;
using FENLETRA.FSMFrameWork.Base;
using FENLETRA.FSMFrameWork.Enum;

namespace FENLETRA.FSMFrameWork.Test
{
    public class Enemy : MonoBehaviour
    {
        private FSMBase fsmBase;
        private FSMManager fsmManager;

        private void Start()
        {
            fsmManager = new FSMManager();

            #region 状态机的建立
            // The variable is reused, so each state must get its transitions before AddState.
            fsmBase = new IdleState(fsmManager);
            fsmBase.AddTransition(FSMTransition.SeePlayer, FSMStateID.AttackState);
            fsmManager.AddState(fsmBase);

            fsmBase = new AttackState(fsmManager);
            fsmBase.AddTransition(FSMTransition.NoSeePlayer, FSMStateID.IdleState);
            fsmManager.AddState(fsmBase);
            #endregion
        }

        void Update()
        {
            // The tag lookup runs every frame and passes null when no Player exists.
            fsmManager.Update(GameObject.FindGameObjectWithTag("Player"), gameObject);
        }
    }
}
