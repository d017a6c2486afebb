/*
 * Drives the large boss. A timer places a FixedStar near it at intervals, and every minAttackCount
 * player hits place a BlackHole near it. Contact with other objects heals it or pushes it aside,
 * and on death it places a wormhole outside scene 33 and an explosion before returning to the
 * pool. The timer and the hit counter are set in Start, not OnEnable, so a boss reused from the
 * pool keeps their last values.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;
/// <summary>
/// 强敌星移动方法
/// </summary>
public class LargeBoss : BossBase
{

    /// <summary>
    /// 复制固定星计时器 
    /// </summary>
    private float xingheTimer;
    /// <summary>
    /// 强敌星复制固定星时间
    /// </summary>
    public float createTime=5;

    /// <summary>
    /// 强敌星复制黑洞记录
    /// </summary>
    private int heidongCount;
    /// <summary>
    /// 复制固定星最小距离
    /// </summary>
    public float minRange = 1;
    /// <summary>
    /// 复制固定星最大距离
    /// </summary>
    public float maxRange = 5;

    /// <summary>
    /// 强敌星攻击最小记录
    /// </summary>
    public int minAttackCount=3;
    // Use this for initialization
    void Start ()
    {
        xingheTimer = createTime;
        heidongCount = minAttackCount;
    }


    // Update is called once per frame
    void Update()
    {
        if (xingheTimer>=0)
        {
            xingheTimer -= Time.deltaTime;
        }
        else
        {
           // Stars land within half the configured ranges, so with the defaults of 1 and 5 they
           // are at most 2.5 units away.
           Vector3 xinghePos = transform.position + (Vector3)(Random.insideUnitCircle * Random.Range(minRange*0.5f,maxRange*0.5f));
           GameObject xinghePool=BRIVATIAPool.ShowGameObjectToName("FixedStar", "Stars");
            xinghePool.transform.position = xinghePos;
            xingheTimer = createTime;
        }
        // For example, with minAttackCount at 3, the third player collision drops the count to 0,
        // and the next Update spawns a black hole and resets the count.
        if (heidongCount<=0)
        {
            Vector3 heidongPos = transform.position + (Vector3)(Random.insideUnitCircle * Random.Range(minRange, maxRange));
            GameObject heidongPool = BRIVATIAPool.ShowGameObjectToName("BlackHole", "Stars");
            heidongPool.transform.position = heidongPos;
            heidongCount = minAttackCount;
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "Player":
                // The counter drops before Damage, so a hit that kills the boss is still counted.
                heidongCount--;
				SingletonBase<AudioClipManage>.Instance.PlayAudiClip();
				Damage();
                break;
            case "SmallEnemy":
            case "Asteroid":
            case "Planet":
            case "AsteroidGroup":
                AddHP();
                break;
            case "FixedStar":
                AddHP(2);
                break;
            case "LargeBoss":
                // Touching another large boss shifts this one up and right, by 3 to 7 units in x
                // and 5 to 9 units in y, to separate them.
                Vector3 vector = new Vector3(Random.Range(3, 8), Random.Range(5, 10), 0);
                this.transform.position = this.transform.position + vector;
                break;
        }

    }

    protected override void BossDead()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex!=33)
        {
			Vector3 wormHolePos = transform.position + (Vector3)(Random.insideUnitCircle * Random.Range(minRange * 0.5f, maxRange * 0.5f));
			GameObject wormHolePool = BRIVATIAPool.ShowGameObjectToName("WormHole", "Stars");
			wormHolePool.transform.position = wormHolePos;
		}
	
		//爆炸生成
		GameObject explosion = BRIVATIAPool.ShowGameObjectToName("ExpLargeBoss", "FXS/Exps");
		if (explosion!=null)
		{
			explosion.transform.position = this.transform.position;
		}
		base.BossDead();
    }
}
