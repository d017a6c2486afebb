/*
 * Reacts to the player touching a star. A wormhole adds a bounce and loads the next star field,
 * and any other star is eaten. Start attaches a clone of GameManager's effect for the tag as a
 * child. Eating shows a pooled explosion named Exp plus the tag at the star's position, plays the
 * devour sound, adds one mana and returns the star to BRIVATIAPool.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;

/// <summary>
/// 星球：被玩家吞噬；虫洞通往下一个星场
/// </summary>
public class Star : MonoBehaviour
{
    private void Start()
    {
        // 按标签挂上星球自己的特效，虫洞没有
        GameObject fx = null;
        // Any tag outside these five cases leaves fx null.
        switch (tag)
        {
            case GlobalData.S_Asteroid:
                fx = GameManager.Instance.GetFXAsteroid;
                break;
            case GlobalData.S_Planet:
                fx = GameManager.Instance.GetFXPlanet;
                break;
            case GlobalData.S_FixedStar:
                fx = GameManager.Instance.GetFXFixedStar;
                break;
            case GlobalData.S_AsteroidGroup:
                fx = GameManager.Instance.GetFXAsteroidGroup;
                break;
            case GlobalData.S_BlackHole:
                fx = GameManager.Instance.GetFXBlackHole;
                break;
        }
        if (fx != null)
        {
            // Parenting the effect to the star makes it follow the star and be hidden with it.
            // Start runs once per object, so a reused pooled star does not get a second effect.
            Instantiate(fx, transform);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != GlobalData.Player)
        {
            return;
        }
        if (tag == GlobalData.S_WormHole)
        {
            // 虫洞：弹跳次数+1，进入下一个星场
            GameManager.Instance.BouncesNumbers++;
            int nowStarField = SceneManager.GetActiveScene().buildIndex;
            // Build indices 27 to 32 inclusive save and load through the hidden-field methods; any
            // other index, e.g. 5, uses the normal star-field ones.
            if (nowStarField >= 27 && nowStarField <= 32)
            {
                GameManager.Instance.SaveHideStarField();
                SceneManager.LoadScene(GameManager.Instance.GetHideStarField());
            }
            else
            {
                GameManager.Instance.SaveStarField();
                SceneManager.LoadScene(GameManager.Instance.GetStarField());
            }
            return;
        }
        // 吞噬星球
        GameObject exp = BRIVATIAPool.ShowGameObjectToName("Exp" + tag, GlobalData.Exps);
        // A missing explosion only skips placement; the star is still eaten.
        if (exp != null)
        {
            exp.transform.position = transform.position;
        }
        SingletonBase<AudioClipManage>.Instance.PlayAudiClip();
        GameManager.Instance.CurrentMana++;
        // The star is filed under its name, so a later ShowGameObjectToName with that name reuses
        // it.
        BRIVATIAPool.HideGameObject(gameObject);
    }

    /// <summary>
    /// 星球显示后的初始化
    /// </summary>
    public virtual void ShowInit()
    {
    }
}
