/*
 * Holds string and number constants shared by the game scripts: pool folder names, pooled object
 * names, PlayerPrefs keys and two float settings.
 */
using UnityEngine;

public class GlobalData
{
    #region Player

    /// <summary>
    /// These are folder names passed as the second argument to BRIVATIAPool.ShowGameObjectToName,
    /// as Chuangsheng, CreateItem and the effect placements do.
    /// </summary>
    public const string StarPath = "Stars";
    public const string ItemPath = "Items";
    public const string EnemyPath = "Enemys";
    public const string Exps = "FXS/Exps";
    public const string Player = "Player";

    #endregion

    #region Stars

    /// <summary>
    /// Pool names for stars. Chuangsheng.CreateStar spawns five of them, all except AsteroidGroup.
    /// </summary>
    public const string S_FixedStar = "FixedStar";
    public const string S_Asteroid = "Asteroid";
    public const string S_Planet = "Planet";
    public const string S_BlackHole = "BlackHole";
    public const string S_WormHole = "WormHole";
    public const string S_AsteroidGroup = "AsteroidGroup";

    #endregion

    #region Enemy

    public const string E_SmallBoss = "SmallBoss";
    public const string E_MediumBoss = "MediumBoss";
    public const string E_LargeBoss = "LargeBoss";
    public const string E_SmallEnemy = "SmallEnemy";

    #endregion

    #region Items

    /// <summary>
    /// These match the ItemType member names, which CreateItem turns into pool names with ToString,
    /// so keep both in step.
    /// </summary>
    public const string I_BouncesNumber = "BouncesNumber";
    public const string I_Chuangsheng = "Chuangsheng";
    public const string I_Resilience = "Resilience";

    #endregion

    #region

    /// <summary>
    /// Effect names in the FXS/Exps pool folder. The item and enemy scripts pass the same strings
    /// as literals, so both must stay equal.
    /// </summary>
    public const string FX_ExpAsteroid = "ExpAsteroid";
    public const string FX_ExpAsteroidGroup = "ExpAsteroidGroup";
    public const string FX_ExpBlackHole = "ExpBlackHole";
    public const string FX_ExpBouncesNumber = "ExpBouncesNumber";
    public const string FX_ExpChuangsheng = "ExpChuangsheng";
    public const string FX_ExpFixedStar = "ExpFixedStar";
    public const string FX_ExpLargeBoss = "ExpLargeBoss";
    public const string FX_ExpMediumBoss = "ExpMediumBoss";
    public const string FX_ExpPlanet = "ExpPlanet";
    public const string FX_ExpResilience = "ExpResilience";
    public const string FX_ExpSmallBoss = "ExpSmallBoss";
    public const string FX_ExpSmallEnemy = "ExpSmallEnemy";

    #endregion

    // 每次游戏的进度
    public const string NStarField = "NStarField";
    // 隐藏游戏的进度
    public const string HideStarField = "HideStarField";

    // 玩家的弹跳次数
    public const string BouncesNumbers = "FENLETRA_星球吞噬者_BouncesNumbers";
    // 星场传送次数
    public const string StarfieldTeleportNumbers = "FENLETRA_星球吞噬者_StarfieldTeleportNumbers";
    // 背景开关
    public const string Toggle = "FENLETRA_星球吞噬者_Toggle";

    // 领取法力值倒计时
    public const string NextLifeTime = "FENLETRA_星球吞噬者_NextLifeTime";

    // 里面是保存当前的日子
    public const string Today = "FENLETRA_星球吞噬者_Today";

    // 里面是保存当天观看广告的次数
    public const string ADCountToday = "FENLETRA_星球吞噬者_ADCountToday";

    /// <summary>
    /// GameManager writes the bounce, teleport and progress keys above as literal strings with
    /// these same values, so a change here must be repeated there.
    /// </summary>
    public const string FENLETRAMana = "FENLETRA_Mana";


    /// <summary>
    /// 移动的最小距离
    /// </summary>
    public const float MinMoveDistance = 0.06f;
    // 游戏的时间
    public const float TimeLimit = 300f;
}
