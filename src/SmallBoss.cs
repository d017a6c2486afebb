/*
 * Handles trigger contacts for the small boss. The player damages it and is bounced back,
 * asteroids heal it, larger bosses hide it through the pool, and another small boss pushes it
 * aside. When it dies, it shows an explosion first.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;
/// <summary>
/// 小星球Boss移动方法
/// </summary>
public class SmallBoss : BossBase
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "Player":
                PlayerController.Instance.TriggerReverseRebound();
				SingletonBase<AudioClipManage>.Instance.PlayAudiClip();
				Damage();
                break;
            case "Asteroid":
                AddHP();
                break;
            case "MediumBoss":
            case "LargeBoss":
                // Hiding it here skips BossDead, so no explosion is shown.
                BRIVATIAPool.HideGameObject(this.gameObject);
                break;
            case "SmallBoss":
                Vector3 vector = new Vector3(Random.Range(3, 8), Random.Range(5, 10), 0);
                this.transform.position = this.transform.position + vector;
                break;
        }
    }

    protected override void BossDead()
    {
		GameObject explosion = BRIVATIAPool.ShowGameObjectToName("ExpSmallBoss", "FXS/Exps");
		// The null check lets death go ahead when no explosion is available.
		if (explosion!=null)
		{
			explosion.transform.position = this.transform.position;
		}
		base.BossDead();
    }
}
