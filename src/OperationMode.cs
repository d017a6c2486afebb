/*
 * Each frame, shows every child jump control only while the game is running, bounces remain and
 * the player's allowJump flag is false, and hides them otherwise. Start deactivates this object,
 * and Unity calls Update only on active objects, so this polling starts once the object is
 * activated again.
 */
using UnityEngine;
using FENLETRA.SingletonFrameWork;

/// <summary>
/// 给单手模式的按钮绑定的脚本
/// </summary>
public class OperationMode : MonoBehaviour
{
    private void Start()
    {
        this.gameObject.SetActive(false);//防止出现 玩家跳跃还没落地，点击按钮出现预测线。导致最后一次跳跃，游戏胜利，给玩家跳跃次数+1，导致游戏无限下去。
    }

    private void Update()
    {
        if (!SingletonBase<GameManager>.Instance.isGameOver && SingletonBase<GameManager>.Instance.BouncesNumbers > 0 && !SingletonBase<PlayerController>.Instance.allowJump)
        {//游戏没结束&&弹跳次数>0&&玩家已经落地
            foreach (Transform item in this.transform)
            {
                item.gameObject.SetActive(true);
            }
        }
        else
        {
            foreach (Transform item in this.transform)
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 单手模式，按下跳跃按钮开始蓄力
    /// </summary>
    public void OnBtnDown()
    {
        SingletonBase<GameManager>.Instance.PlayerJump();
    }
}
