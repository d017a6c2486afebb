/*
 * Singleton that keeps player counters and level progress in PlayerPrefs, loads effect prefabs
 * from Resources on demand for items, stars and enemies, and handles resetting the current scene
 * and returning to scene 0. The bounce and teleport counters are read straight from PlayerPrefs
 * each time, so every increment or decrement reads the saved value and then writes a clamped
 * result. Progress follows scene build indices: the main starfields use 1 to 26, the hidden ones
 * 27 to 32, and 33 is both where the progress getters cap and the only scene where CurrentMana
 * returns its value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;

// 手势操作模式
public enum GestureOperationMode
{
    MoveStar,   // 移动星球
    MoveField,  // 移动星场
    OneHandedMode,  // 单手模式
    TwoHandedMode,  // 双手模式
    MultipointMode  // 多点模式
}

public class GameManager : SingletonBase<GameManager>
{
    // 手势操作模式
    public GestureOperationMode OperationMode = GestureOperationMode.MoveStar;
    // 游戏是否结束
    public bool isGameOver = false;
    // 可用的星场传送次数
    public const int MaxStarfieldTeleportNumbers = 10;
    // 已有音效资源
    private AudioClip[] audioClip;
    /// <summary>
    /// 获取所有的音效
    /// </summary>
    public AudioClip[] GetAllAudioClip
    {
        get
        {
            // Loads every clip under Resources/AudioClips on each access. Nothing is cached
            // between calls.
            audioClip = Resources.LoadAll<AudioClip>("AudioClips");
            if (audioClip != null)
            {
                return audioClip;
            }
            return null;
        }
    }

    // 弹跳次数
    private int bouncesNumbers;
    public int BouncesNumbers
    {
        // The getter reads only PlayerPrefs and never the field, so BouncesNumbers++ reads the
        // stored value, adds one and writes it back. With nothing saved yet it starts from 0.
        get
        {
            return PlayerPrefs.GetInt("FENLETRA_星球吞噬者_BouncesNumbers", 0);
        }
        set
        {
            bouncesNumbers = value;
            // Negative results are floored at 0, so a decrement at 0 stays 0.
            if (bouncesNumbers <= 0)
            {
                bouncesNumbers = 0;
            }
            PlayerPrefs.SetInt("FENLETRA_星球吞噬者_BouncesNumbers", bouncesNumbers);
        }
    }

    // 星场传送次数
    private int starfieldTeleportNumbers = 0;
    public int StarfieldTeleportNumbers
    {
        get
        {
            // With nothing saved yet this reads as the maximum, 10.
            return PlayerPrefs.GetInt("FENLETRA_星球吞噬者_StarfieldTeleportNumbers", MaxStarfieldTeleportNumbers);
        }
        set
        {
            starfieldTeleportNumbers = value;
            // Clamped to 0..10: a stored 10 that is incremented stays 10, and a stored 0 that is
            // decremented stays 0.
            starfieldTeleportNumbers = Mathf.Clamp(starfieldTeleportNumbers, 0, MaxStarfieldTeleportNumbers);
            PlayerPrefs.SetInt("FENLETRA_星球吞噬者_StarfieldTeleportNumbers", starfieldTeleportNumbers);
        }
    }

    // 当前获取到的法力值
    private int currentMana;
    public int CurrentMana
    {
        get
        {
            // Outside build index 33 this reads as 0 whatever was assigned. The setter stores the
            // value in every scene.
            if (SceneManager.GetActiveScene().buildIndex == 33)
            {
                return currentMana;
            }
            return 0;
        }

        set => currentMana = value;
    }

    // 星球爆炸特效
    private GameObject fxAsteroid;

    public GameObject GetFXAsteroid
    {
        get
        {
            // Loaded on first use and kept in the field. If Resources finds nothing, the field
            // stays null and the next access tries again. The other effect getters below work the
            // same way.
            if (fxAsteroid == null)
            {
                fxAsteroid = Resources.Load<GameObject>("FXS/Noms/FXAsteroid");
            }
            return fxAsteroid;
        }
    }
    // 行星爆炸特效
    private GameObject fxPlanet;

    public GameObject GetFXPlanet
    {
        get
        {
            if (fxPlanet == null)
            {
                fxPlanet = Resources.Load<GameObject>("FXS/Noms/FXPlanet");
            }
            return fxPlanet;
        }
    }

    // 恒星爆炸特效
    private GameObject fxFixedStar;

    public GameObject GetFXFixedStar
    {
        get
        {
            if (fxFixedStar == null)
            {
                fxFixedStar = Resources.Load<GameObject>("FXS/Noms/FXFixedStar");
            }
            return fxFixedStar;
        }
    }

    // 陨石爆炸特效
    private GameObject fxAsteroidGroup;

    public GameObject GetFXAsteroidGroup
    {
        get
        {
            if (fxAsteroidGroup == null)
            {
                fxAsteroidGroup = Resources.Load<GameObject>("FXS/Noms/FXAsteroidGroup");
            }
            return fxAsteroidGroup;
        }
    }

    // 黑洞爆炸特效
    private GameObject fxBlackHole;

    public GameObject GetFXBlackHole
    {
        get
        {
            if (fxBlackHole == null)
            {
                fxBlackHole = Resources.Load<GameObject>("FXS/Noms/FXBlackHole");
            }
            return fxBlackHole;
        }
    }

    // 小怪爆炸特效
    private GameObject fxSmallEnemy;

    public GameObject GetFXSmallEnemy
    {
        get
        {
            if (fxSmallEnemy == null)
            {
                fxSmallEnemy = Resources.Load<GameObject>("FXS/Noms/FXSmallEnemy");
            }
            return fxSmallEnemy;
        }
    }

    // 道具弹跳特效
    private GameObject fxBouncesNumber;

    public GameObject GetFXBouncesNumber
    {
        get
        {
            if (fxBouncesNumber == null)
            {
                fxBouncesNumber = Resources.Load<GameObject>("FXS/Noms/FXBouncesNumber");
            }
            return fxBouncesNumber;
        }
    }

    // 道具创生特效
    private GameObject fxChuangsheng;

    public GameObject GetFXChuangsheng
    {
        get
        {
            if (fxChuangsheng == null)
            {
                fxChuangsheng = Resources.Load<GameObject>("FXS/Noms/FXChuangsheng");
            }
            return fxChuangsheng;
        }
    }

    // 道具能量弹开特效 
    private GameObject fxResilience;

    public GameObject GetFXResilience
    {
        get
        {
            if (fxResilience == null)
            {
                fxResilience = Resources.Load<GameObject>("FXS/Noms/FXResilience");
            }
            return fxResilience;
        }
    }

    public void PlayerJump()
    {
        // Takes one stored bounce (floored at 0) and then sets allowJump, whatever count was
        // stored.
        BouncesNumbers--;

        SingletonBase<PlayerController>.Instance.allowJump = true;
    }

    // 重置星场
    public void OnResetBtnClick()
    {
        // 星场传送次数-1
        StarfieldTeleportNumbers--;
        SingletonBase<PlayerController>.Instance.ResetPlayer();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    // 返回主页
    public void OnReturnBtnClick()
    {
        SceneManager.LoadScene(0);
    }

    // 获取每次关卡的进度
    public int GetStarField()
    {
        // This key equals GlobalData.NStarField. With nothing saved it returns 1, and any stored
        // value above 33 reads as 33.
        int v = PlayerPrefs.GetInt("NStarField", 1);
        if (v <= 33)
        {
            return v;
        }
        return 33;
    }
    // 保存每次关卡的进度
    public void SaveStarField()
    {
        int nowStarField = SceneManager.GetActiveScene().buildIndex;
        // Scenes 1 to 25 save the next index (scene 5 saves 6). Scene 26 sets progress to 33, and
        // any other scene leaves it unchanged.
        if (nowStarField >= 1 && nowStarField <= 25)
        {
            nowStarField = nowStarField + 1;
            PlayerPrefs.SetInt("NStarField", nowStarField);
        }
        else if (nowStarField == 26)
        {
            PlayerPrefs.SetInt("NStarField", 33);
        }
    }

    // 获取隐藏星场关卡的进度
    public int GetHideStarField()
    {
        // This key equals GlobalData.HideStarField. It defaults to 27, and anything above 32 reads
        // as 33.
        int v = PlayerPrefs.GetInt("HideStarField", 27);
        if (v <= 32)
        {
            return v;
        }
        return 33;
    }
    // 保存隐藏星场关卡的进度
    public void SaveHideStarField()
    {
        int nowStarField = SceneManager.GetActiveScene().buildIndex;
        // Scenes 27 to 31 save the next index (31 saves 32). Scene 32 and all other scenes save
        // nothing.
        if (nowStarField >= 27 && nowStarField < 32)
        {
            nowStarField = nowStarField + 1;
            PlayerPrefs.SetInt("HideStarField", nowStarField);
        }
    }

}
