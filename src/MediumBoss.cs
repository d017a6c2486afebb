/*
 * Drives the medium boss. A timer spawns BlackHoles around it until maxNumber have been made, and
 * trigger contacts damage, heal, hide or move it depending on the other object's tag. On death it
 * places a wormhole unless the scene is 33, shows an explosion and returns to the pool.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;
/// <summary>
/// 黑洞移动方法
/// </summary>
public class MediumBoss : BossBase
{
    /// <summary>
    /// 黑洞限制生成数量
    /// </summary>
    public int maxNumber=10;
    /// <summary>
    /// 生成黑洞计时器
    /// </summary>
    private float timer;
    /// <summary>
    /// 创建黑洞时间
    /// </summary>
    public float createTime=10;
    /// <summary>
    /// 生成黑洞当前数量
    /// </summary>
    private int currentNumber;
    /// <summary>
    /// 生成黑洞最小距离
    /// </summary>
    public float minRange=5;
    /// <summary>
    /// 生成黑洞最大距离
    /// </summary>
    public float maxRange=10;
    /// <summary>
    /// 蛇洞生成最大距离
    /// </summary>
    public float maxWormHoleRange=5;


    // Use this for initialization
    void Start()
    {
        timer = createTime;
    }


    // Update is called once per frame
    void Update()
    {
        // currentNumber is only ever increased, so once the cap is reached this boss stops
        // spawning for good, including after it is reused from the pool.
        if (currentNumber>=maxNumber)
        {
            return;
        }
        if (timer>=0)
        {
            timer -= Time.deltaTime;
        }
        else
        {
            // With the defaults of 5 and 10, a black hole lands up to 10 units away, and closer
            // when the unit-circle point falls inside the circle.
            Vector3 heidongPos = transform.position + (Vector3)(Random.insideUnitCircle * Random.Range(minRange, maxRange));
            GameObject heidongPool = BRIVATIAPool.ShowGameObjectToName("BlackHole", "Stars");
            heidongPool.transform.position = heidongPos;
            currentNumber++;
            timer = createTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "Player":
                // A player hit bounces the player back, plays a sound, then costs the boss one HP.
                PlayerController.Instance.TriggerReverseRebound();
				SingletonBase<AudioClipManage>.Instance.PlayAudiClip();
				Damage();
                break;
            case "SmallEnemy":
                AddHP();
                break;
            case "Asteroid":
                AddHP(2);
                break;
            case "Planet":
                AddHP(3);
                break;
            case "LargeBoss":
                // Contact with a large boss hides this one through the pool without calling
                // BossDead, so no explosion or wormhole appears.
                BRIVATIAPool.HideGameObject(this.gameObject);
                break;
            case "MediumBoss":
                Vector3 vector = new Vector3(Random.Range(3,8), Random.Range(5, 10), 0);
                this.transform.position = this.transform.position+vector;
                break;
            default:
                break;

        }
    }

    protected override void BossDead()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex!=33)
        {
			// The wormhole is placed using half the black-hole radius, so with the defaults it
			// lands up to 5 units away.
			Vector3 wormHolePos = transform.position + (Vector3)(Random.insideUnitCircle * Random.Range(minRange * 0.5f, maxRange * 0.5f));
			GameObject wormHolePool = BRIVATIAPool.ShowGameObjectToName("WormHole", "Stars");
			wormHolePool.transform.position = wormHolePos;
		}
	
		//爆炸生成
		GameObject explosion = BRIVATIAPool.ShowGameObjectToName("ExpMediumBoss", "FXS/Exps");
		if (explosion!=null)
		{
			explosion.transform.position = this.transform.position;
		}
		base.BossDead();
    }
}
