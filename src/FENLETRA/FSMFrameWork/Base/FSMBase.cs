/*
 * Defines the abstract state of a finite state machine: each state keeps a map from transition to
 * the state id it leads to, filled by AddTransition, trimmed by DeleteTransition and queried by
 * GetOutputState. Subclasses set curStateID in their constructors and implement Act and Reason,
 * which receive the player and NPC objects. The shared FSMManager passed to the constructor stays
 * available to them.
 */
using System.Collections.Generic;
using UnityEngine;
using FENLETRA.FSMFrameWork.Enum;

namespace FENLETRA.FSMFrameWork.Base
{
    public abstract class FSMBase
    {
        protected FSMManager fsmManager;
        /// <summary>
        /// Holds the enum's default until a subclass constructor assigns it; both test states do
        /// so.
        /// </summary>
        protected FSMStateID curStateID;
        public abstract void Act(GameObject player, GameObject npc);
        public abstract void Reason(GameObject player, GameObject npc);
        public FSMStateID GetCurrentStateID { get { return curStateID; } }


        /// <summary>
        /// 状态转换字典
        /// </summary>
        protected Dictionary<FSMTransition, FSMStateID> fsmMap = new Dictionary<FSMTransition, FSMStateID>();

        public FSMBase(FSMManager fsmManager)
        {
            this.fsmManager = fsmManager;
        }

        /// <summary>
        /// 增加状态转换方法
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="id"></param>
        public void AddTransition(FSMTransition trans, FSMStateID id)
        {
            // Invalid input is logged rather than thrown, so a bad call leaves the map unchanged.
            if (trans == FSMTransition.NullTransition)
            {
                Debug.LogError("转换条件为空！");
                return;
            }
            if (id == FSMStateID.NullStateID)
            {
                Debug.LogError("空状态！");
                return;
            }
            // Each transition leads to at most one state; a repeated key is logged and ignored,
            // keeping the first target.
            if (fsmMap.ContainsKey(trans))
            {
                Debug.LogError("状态转换条件：" + trans.ToString() + "以及对应的状态：" + curStateID.ToString() + "已存在！ ");
                return;
            }
            fsmMap.Add(trans, id);
        }

        /// <summary>
        ///  删除状态的转换条件
        /// </summary>
        /// <param name="trans"></param>
        public void DeleteTransition(FSMTransition trans)
        {
            if (trans == FSMTransition.NullTransition)
            {
                Debug.LogError("转换条件为空！");
                return;
            }
            if (fsmMap.ContainsKey(trans))
            {
                fsmMap.Remove(trans);
                return;
            }
            // Reached only when the transition is absent, so removing twice logs on the second
            // call.
            Debug.LogError("状态转换条件：" + trans.ToString() + "以及对应的状态：" + curStateID.ToString() + "不存在与字典里，无法删除！ ");
        }

        /// <summary>
        /// 根据输入的转换条件，返回输出状态
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        public FSMStateID GetOutputState(FSMTransition trans)
        {
            // Any transition not in the map, NullTransition included, yields NullStateID, which
            // callers must check before switching.
            if (fsmMap.ContainsKey(trans))
            {
                return fsmMap[trans];
            }
            return FSMStateID.NullStateID;
        }

        /// <summary>
        /// 进入状态前处理
        /// </summary>
        public virtual void DoBeforeEntering() { }

        /// <summary>
        /// 出状态前处理
        /// </summary>
        public virtual void DoBeforeLeaving() { }
    }
}
