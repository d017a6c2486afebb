/*
 * Enemy that, on touching the player, either triggers a jump or resets it, leaves a pooled
 * explosion effect, plays a sound and returns to the pool. Touching other enemies, bosses, black
 * holes or wormholes returns it to the pool with no effect. It does not derive from ItemBase and
 * keeps its own randomIndex and HideInit.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;

public class SmallEnemy : MonoBehaviour
{
    int randomIndex;
    private void Start()
    {
        randomIndex = Random.Range(1, 101);
        // One in four enemies (values 1 to 25) gets the attached effect.
        if (randomIndex <= 25)
        {
            Instantiate(SingletonBase<GameManager>.Instance.GetFXSmallEnemy, transform);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "Player":
                // 50 of the values 1 to 100 are even, so each outcome has a 50 percent chance.
                if (Random.Range(1, 101) % 2 == 0)
                {
                    // 跳跃
                    SingletonBase<PlayerController>.Instance.TriggerJump();
                }
                else
                {
                    SingletonBase<PlayerController>.Instance.ResetJump();
                }
                GameObject expSmallEnemy = BRIVATIAPool.ShowGameObjectToName("ExpSmallEnemy", GlobalData.Exps);
                if (expSmallEnemy != null)
                {
                    expSmallEnemy.transform.position = transform.position;
                }
                HideInit();
                BRIVATIAPool.HideGameObject(gameObject);
                break;
            case "SmallEnemy":
            case "BlackHole":
            case "SmallBoss":
            case "MediumBoss":
            case "LargeBoss":
            case "WormHole":
                BRIVATIAPool.HideGameObject(gameObject);
                break;
        }
    }

    private void HideInit()
    {
        SingletonBase<AudioClipManage>.Instance.PlayAudiClip();
    }

    public void ShowInit()
    {
    }
}
