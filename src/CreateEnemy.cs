/*
 * Spawns enemies from the pool at random positions on a fixed schedule, and only in the scene with
 * build index 33. Start works out one interval per enemy type by dividing GlobalData.TimeLimit by
 * that type's maximum count, then schedules a repeating creator for each type. Each creator passes
 * a pool name to ChuangshengEnemy, which shows a pooled object, places it and calls ShowInit on
 * whichever enemy script it carries.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
/// <summary>
/// 生成小怪与首领方法
/// </summary>
public class CreateEnemy : MonoBehaviour
{


    /// <summary>
    /// 设置生成的小怪最大数量
    /// </summary>
    public int MaxSmallEnemy;
    /// <summary>
    /// 设置生成的小Boss最大数量
    /// </summary>
    public int MaxSmallBoss;
    /// <summary>
    /// 设置生成的中Boss最大数量
    /// </summary>
    public int MaxMediumBoss;
    /// <summary>
    /// 设置生成的大Boss最大数量
    /// </summary>
    public int MaxLargeBoss;
    /// <summary>
    /// 生成小怪时间间隔
    /// </summary>
    private float CreateSmallEnemyTime;
    /// <summary>
    /// 创建小BOSS时间间隔
    /// </summary>
    private float CreateSmallBossTime; 
     /// <summary>
     /// 创建中BOSS时间间隔
     /// </summary>
    private float CreateMediumBossTime;
	/// <summary>
	/// 创建大BOSS时间间隔
	/// </summary>
	private float CreateLargeBossTime;



	// Use this for initialization
	void Start ()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 33)
        {
			// For example, a TimeLimit of 300 and a MaxSmallEnemy of 30 give one small enemy every
			// 10 seconds, and the first spawn happens at once because the delay is 0.
			CreateSmallEnemyTime = GlobalData.TimeLimit / MaxSmallEnemy;
			CreateSmallBossTime = GlobalData.TimeLimit / MaxSmallBoss;
			CreateMediumBossTime = GlobalData.TimeLimit / MaxMediumBoss;
			CreateLargeBossTime = GlobalData.TimeLimit / MaxLargeBoss;
			//指定时间循环创建
			InvokeRepeating("CreateSmallEnemy",0, CreateSmallEnemyTime);
			InvokeRepeating("CreateSmallBoss", 0, CreateSmallBossTime);
			InvokeRepeating("CreateMediumBoss", 0, CreateMediumBossTime);
			InvokeRepeating("CreateLargeBoss", 0, CreateLargeBossTime);
		}
       
	}

    /// <summary>
    /// 创建小怪
    /// </summary>
    private void CreateSmallEnemy()
    {
        ChuangshengEnemy("SmallEnemy");
    }

    /// <summary>
    /// 创建小Boss
    /// </summary>
    private void CreateSmallBoss()
    {
		ChuangshengEnemy("SmallBoss");
	}
   
    /// <summary>
    /// 创建中等Boss
    /// </summary>
    private void CreateMediumBoss()
	{
		ChuangshengEnemy("MediumBoss");
	}

    /// <summary>
    /// 创建大Boss
    /// </summary>
    private void CreateLargeBoss()
    {
		ChuangshengEnemy("LargeBoss");
	}


    /// <summary>
    /// 共同生成方法
    /// </summary>
    private void ChuangshengEnemy (string enemyName)
    {
		GameObject enemy = BRIVATIAPool.ShowGameObjectToName(enemyName, "Enemys");
		// These are integer Range calls, so x and y are whole numbers from -115 to 114.
		Vector3 v3 = new Vector3(Random.Range(-115, 115), Random.Range(-115, 115), 0);
		enemy.transform.position = v3;
		//获取当前的首领脚本，当脚本不为空运行ShowInit方法
		BossBase boss = enemy.GetComponent<BossBase>();
		// A boss script takes precedence, and the return skips the SmallEnemy lookup so that
		// ShowInit runs only once.
		if (boss != null)
		{
			boss.ShowInit();
			return;
		}
		//获取当前的小怪脚本，当脚本不为空运行ShowInit方法
		SmallEnemy smallEnemy = enemy.GetComponent<SmallEnemy>();
		if (smallEnemy != null)
		{
			smallEnemy.ShowInit();
			return;
		}
		Debug.LogError("当前敌人没有SmallEnemy脚本或没有BossBase基类脚本请检查！");

	}
}
