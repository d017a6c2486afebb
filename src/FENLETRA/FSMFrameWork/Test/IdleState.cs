/*
 * Idle state that identifies itself as FSMStateID.IdleState; its Act and Reason are empty, so it
 * does nothing each frame.
 */
using UnityEngine;
using FENLETRA.FSMFrameWork.Base;
using FENLETRA.FSMFrameWork.Enum;

namespace FENLETRA.FSMFrameWork.Test
{
    public class IdleState : FSMBase
    {
        public IdleState(FSMManager fsmManager) : base(fsmManager) { curStateID = FSMStateID.IdleState; }

        public override void Act(GameObject player, GameObject npc)
        {
        }

        public override void Reason(GameObject player, GameObject npc)
        {
        }
    }
}
