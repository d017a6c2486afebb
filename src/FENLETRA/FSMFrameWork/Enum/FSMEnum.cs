/*
 * FSM transitions and state IDs; PerformTransition treats NullStateID as having no target state.
 */
namespace FENLETRA.FSMFrameWork.Enum
{
    /// <summary>
    /// 状态转换条件
    /// </summary>
    public enum FSMTransition
    {
        NullTransition,
        SeePlayer,
        NoSeePlayer
    }

    /// <summary>
    /// 状态ID
    /// </summary>
    public enum FSMStateID
    {
        NullStateID,
        IdleState,
        AttackState
    }
}
