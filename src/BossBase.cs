using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
/// <summary>
/// 首领敌人的移动，生成和消失方法
/// </summary>
public class BossBase : MonoBehaviour
{
    /// <summary>
    /// 敌人初始血量
    /// </summary>
    public int maxHp = 1;
    /// <summary>
    /// 敌人当前血量
    /// </summary>
    private int currentHP;

    private void OnEnable()
    {
        // HP is set on each show, so a boss reused from the pool starts with full HP.
        currentHP = maxHp; 
    }

    /// <summary>
    /// 增加敌人HP值
    /// </summary>
    /// <param name="hp"></param>
    protected void AddHP(int hp = 1)
    {
        currentHP += hp;
        // Healing never goes past maxHp.
        currentHP = Mathf.Clamp(currentHP, 0, maxHp);
    }

    /// <summary>
    /// 敌人损血
    /// </summary>
    protected void Damage()
    {
        // Each hit removes exactly one HP, whatever hit it.
        currentHP--;
        if (currentHP <= 0)
        {
            BossDead();
        }
    }

    /// <summary>
    /// 敌人死亡
    /// </summary>
    protected virtual void BossDead ()
    {
        // Subclasses spawn their effects first and call this last, so they still read the boss's
        // position before it is hidden.
        BRIVATIAPool.HideGameObject(this.gameObject);
    }


	/// <summary>
	/// 开始显示时初始化数据
	/// </summary>
	public virtual void ShowInit()
	{

	}

}
