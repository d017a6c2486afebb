/*
 * Holds a list of FSMBase states and drives one current state. AddState must run at least once
 * before Update or PerformTransition, since both dereference currentState without a null check.
 */
using System.Collections.Generic;
using UnityEngine;
using FENLETRA.FSMFrameWork.Enum;

namespace FENLETRA.FSMFrameWork.Base
{
    /// <summary>
    /// 状态机管理器：第一个加入的状态是当前状态
    /// </summary>
    public class FSMManager
    {
        private readonly List<FSMBase> fsmStates = new List<FSMBase>();
        private FSMBase currentState;

        /// <summary>
        /// 增加状态
        /// </summary>
        public void AddState(FSMBase state)
        {
            fsmStates.Add(state);
            if (currentState == null)
            {
                currentState = state;
            }
        }

        /// <summary>
        /// 按转换条件切换到当前状态表里对应的状态
        /// </summary>
        public void PerformTransition(FSMTransition trans)
        {
            FSMStateID id = currentState.GetOutputState(trans);
            // A NullStateID result, or an ID that no added state has, gives null. The error is
            // logged and the state stays as it is, with no leave or enter hooks called. With
            // duplicate IDs, the earliest added state is chosen.
            FSMBase next = id == FSMStateID.NullStateID ? null : fsmStates.Find(s => s.GetCurrentStateID == id);
            if (next == null)
            {
                Debug.LogError("状态：" + currentState.GetCurrentStateID.ToString() + "没有转换条件：" + trans.ToString() + "对应的状态！");
                return;
            }
            currentState.DoBeforeLeaving();
            currentState = next;
            currentState.DoBeforeEntering();
        }

        /// <summary>
        /// 当前状态先判断转换，再执行行为
        /// </summary>
        public void Update(GameObject player, GameObject npc)
        {
            currentState.Reason(player, npc);
            currentState.Act(player, npc);
        }
    }
}
