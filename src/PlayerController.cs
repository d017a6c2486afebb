/*
 * Drives the player's jump from two flags. Update launches the body upward while a jump is allowed
 * and the player is grounded. Once the player is in the air and moving slower than
 * GlobalData.MinMoveDistance, Update treats it as landed, clears the jump, and ends the game if
 * GameManager has no bounces left.
 */
using UnityEngine;
using FENLETRA.SingletonFrameWork;

/// <summary>
/// 玩家控制器：起跳、落地、反弹
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : SingletonBase<PlayerController>
{
    /// <summary>
    /// 玩家的刚体
    /// </summary>
    public Rigidbody2D r2d;
    /// <summary>
    /// 允许跳跃：按下跳跃按钮后直到落地
    /// </summary>
    public bool allowJump = false;
    /// <summary>
    /// 跳跃时向上的速度
    /// </summary>
    public float fixedUpForce = 5f;
    // 玩家是否在空中
    private bool isInAir = false;

    private void Awake()
    {
        // Overwrites any rigidbody assigned in the inspector with the one on this object.
        r2d = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // TriggerJump sets isInAir, so this branch fires once per jump; a landing is checked from
        // the next frame, after the velocity is already (0, 5).
        if (allowJump && !isInAir)
        {
            TriggerJump();
        }
        else if (isInAir && r2d.velocity.magnitude < GlobalData.MinMoveDistance)
        {
            // 落地，没有弹跳次数就结束游戏
            ResetJump();
            // Landing spends no bounce; the existing count alone decides, and zero or fewer ends
            // the game.
            if (GameManager.Instance.BouncesNumbers <= 0)
            {
                GameManager.Instance.isGameOver = true;
            }
        }
    }

    /// <summary>
    /// 起跳，不消耗弹跳次数
    /// </summary>
    public void TriggerJump()
    {
        allowJump = true;
        isInAir = true;
        r2d.velocity = Vector2.up * fixedUpForce;
    }

    /// <summary>
    /// 停止跳跃，跳跃按钮重新显示
    /// </summary>
    public void ResetJump()
    {
        allowJump = false;
        isInAir = false;
        r2d.velocity = Vector2.zero;
    }

    /// <summary>
    /// 反向弹开
    /// </summary>
    public void TriggerReverseRebound()
    {
        // Speed is kept and direction flipped, e.g. (3, -4) becomes (-3, 4).
        r2d.velocity = -r2d.velocity;
    }

    /// <summary>
    /// 重置玩家，重新开始的星场不再是游戏结束状态
    /// </summary>
    public void ResetPlayer()
    {
        ResetJump();
        GameManager.Instance.isGameOver = false;
    }
}
