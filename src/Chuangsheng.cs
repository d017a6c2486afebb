/*
 * Pickup that, on player contact, resets the player's jump and after delayCreateTime spawns one
 * random pooled star at a set distance from itself. Half the time it also places its explosion
 * effect, plays the item sound and returns to the pool. Contact with anything lacking
 * MoveGameObject, apart from objects tagged BouncesNumber, sends it back to the pool with no
 * reward.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;

public class Chuangsheng : ItemBase
{
    public float minRange = 3f;
    public float maxRange = 5f;

    [Range(0f, 1f)]
    public float delayCreateTime = 0.5f;
    protected override void Start()
    {
        base.Start();
        // With randomIndex in 1 to 100, the values 1 to 15 give a 15 percent chance of the
        // attached effect.
        if (randomIndex <= 15)
        {
            Instantiate(SingletonBase<GameManager>.Instance.GetFXChuangsheng, transform);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "BouncesNumber")
        {
            return;
        }
        if (collision.gameObject.tag == "Player")
        {
            if (Random.Range(1, 101) <= 50)
            {
                GameObject expChuangsheng = BRIVATIAPool.ShowGameObjectToName("ExpChuangsheng", GlobalData.Exps);
                if (expChuangsheng != null)
                {
                    expChuangsheng.transform.position = transform.position;
                }
                HideInit();
                BRIVATIAPool.HideGameObject(gameObject);
            }

            SingletonBase<PlayerController>.Instance.ResetJump();
            // CreateStar reads transform.position when it runs, after the delay, not at the moment
            // of contact.
            Invoke("CreateStar", delayCreateTime);
        }
        else if (collision.gameObject.GetComponent<MoveGameObject>() == null)
        {
            BRIVATIAPool.HideGameObject(gameObject);
        }
    }

    void CreateStar()
    {
        // Bands of the 1 to 100 roll: 1-30 asteroid, 31-55 planet, 56-75 fixed star, 76-90 black
        // hole and 91-100 wormhole, which is 30, 25, 20, 15 and 10 percent.
        int value = Random.Range(1, 101);
        // A random direction of length 1, scaled to a distance of 3 to 5 by default.
        var pos = transform.position + (((Vector3)Random.insideUnitCircle).normalized * Random.Range(minRange, maxRange));
        GameObject star = null;
        if (value <= 30)
        {
            // 陨石
            star = BRIVATIAPool.ShowGameObjectToName(GlobalData.S_Asteroid, GlobalData.StarPath);
        }
        else if (value > 30 && value <= 55)
        {
            // 行星
            star = BRIVATIAPool.ShowGameObjectToName(GlobalData.S_Planet, GlobalData.StarPath);
        }
        else if (value > 55 && value <= 75)
        {
            // 恒星
            star = BRIVATIAPool.ShowGameObjectToName(GlobalData.S_FixedStar, GlobalData.StarPath);
        }
        else if (value > 75 && value <= 90)
        {
            // 黑洞
            star = BRIVATIAPool.ShowGameObjectToName(GlobalData.S_BlackHole, GlobalData.StarPath);
        }
        else
        {
            // 虫洞
            star = BRIVATIAPool.ShowGameObjectToName(GlobalData.S_WormHole, GlobalData.StarPath);
        }
        star.transform.position = pos;
        star.GetComponent<Star>().ShowInit();
    }
}
