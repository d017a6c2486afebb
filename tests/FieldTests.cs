/*
 * xUnit tests that play the star-field scenes through the static Play helpers. Every test first
 * calls Start, either directly or through Field, and then reaches a scene through menu clicks or
 * Load. It then feeds Do scripted commands: clicks, toggles, frame steps and touches between named
 * objects. Each test checks GameManager values through GM, the active scene index, saved
 * PlayerPrefs and UI text. Field is the common entry: it turns on toggle Canvas/1, presses
 * Canvas/PlayBtn and runs two frames.
 */
using System.Linq;
using FENLETRA.ObjectPoolFrameWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class FieldTests
{
    /// <summary>
    /// The jump button inside the one-handed panel, which the first test expects Field's toggle to
    /// show while the two other mode panels stay hidden.
    /// </summary>
    const string JumpBtn = "Canvas/OneHandedMode/JumpBtn";

    /// <summary>
    /// The tests below expect 0 for the menu, 1 for the first field and 33 for the timed mode.
    /// </summary>
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    static PlayerController Player => PlayerController.Instance;

    /// <summary>
    /// 选单手模式，从主页进入星场
    /// </summary>
    static void Field()
    {
        Start();
        Do("toggle Canvas/1 on", "click Canvas/PlayBtn", "frames 2");
    }

    /// <summary>
    /// Counts only active root objects that carry a Star, so stars hidden back into the pool drop
    /// out; comparing two counts measures the stars added between them.
    /// </summary>
    static int Stars()
    {
        return Engine.Roots.Count(go => go.activeSelf && go.GetComponent<Star>() != null);
    }

    [Fact]
    public void StarFieldShowsItsNameBouncesModeAndLosePanel()
    {
        Field();
        Assert.Equal("星域-1", Text("Canvas/StarDomainText"));
        // The label is checked only after one frame, because the text is expected to follow the
        // value on the next update and not at assignment.
        GM.BouncesNumbers = 4;
        Do("frames 1");
        Assert.Equal("4", Text("Canvas/JumpCountText"));
        Assert.True(Find("Canvas/OneHandedMode").activeSelf);
        Assert.False(Find("Canvas/TwoHandedMode").activeSelf);
        Assert.False(Find("Canvas/MultipointMode").activeSelf);
        Assert.False(Find("Canvas/LosePanel").activeSelf);
        GM.isGameOver = true;
        Do("frames 1");
        Assert.True(Find("Canvas/LosePanel").activeSelf);
    }

    [Fact]
    public void LosePanelResetsTheFieldOrReturnsToTheMenu()
    {
        Field();
        GM.isGameOver = true;
        GameObject oldPlayer = Find("Player");
        // From a fresh start Play leaves 9 passes (see MenuTests), so the expected 8 shows that
        // ResetBtn spends one more while it reloads scene 1.
        Do("frames 1", "click Canvas/LosePanel/ResetBtn", "frames 1");
        Assert.Equal(8, GM.StarfieldTeleportNumbers);
        Assert.False(GM.isGameOver);
        Assert.Equal(1, Scene);
        // Unity's overloaded == makes a destroyed object equal null, so this shows the reload
        // replaced the player instead of reusing it.
        Assert.True(oldPlayer == null);
        Assert.False(Find("Canvas/LosePanel").activeSelf);

        GM.StarfieldTeleportNumbers = 0;
        GM.isGameOver = true;
        Do("frames 1");
        Assert.False(Get<Button>("Canvas/LosePanel/ResetBtn").interactable);
        // TipPanel is turned off and on again, and is expected to switch itself back off inside
        // SetActive, with no frame run in between.
        Find("Canvas/TipPanel").SetActive(false);
        Find("Canvas/TipPanel").SetActive(true);
        Assert.False(Find("Canvas/TipPanel").activeSelf);
        Do("click Canvas/LosePanel/ReturnBtn", "frames 1");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void JumpSpendsABounceAndTheLastLandingEndsTheRound()
    {
        Field();
        Assert.False(Find(JumpBtn).activeSelf);
        GM.BouncesNumbers = 2;
        // Two bounces are granted so one remains after this jump; the click launches the player
        // upward at 5, compared to three decimals.
        Do("frames 1", "click " + JumpBtn, "frames 1");
        Assert.Equal(1, GM.BouncesNumbers);
        Assert.True(Player.allowJump);
        Assert.Equal(5f, Player.r2d.velocity.y, 3);
        Assert.False(Find(JumpBtn).activeSelf);
        // The first call is expected to turn the upward speed downward; the second is made while
        // the player is already falling.
        Player.TriggerReverseRebound();
        Assert.True(Player.r2d.velocity.y < 0);
        Player.TriggerReverseRebound();

        // 300 frames let the player land. With a bounce left, the button returns and the round
        // goes on. The second jump lands with 0 bounces and ends it.
        Do("frames 300");
        Assert.False(Player.allowJump);
        Assert.False(GM.isGameOver);
        Assert.True(Find(JumpBtn).activeSelf);
        Do("click " + JumpBtn, "frames 300");
        Assert.Equal(0, GM.BouncesNumbers);
        Assert.True(GM.isGameOver);
        Assert.True(Find("Canvas/LosePanel").activeSelf);
    }

    [Fact]
    public void ItemsSpawnAtTheirIntervalAndArePickedUp()
    {
        Field();
        // No BouncesNumber item exists after 170 frames, there is one by 190 and there are three
        // by 790.
        Do("frames 170");
        Assert.Equal(0, Count("BouncesNumber"));
        Do("frames 20");
        Assert.Equal(1, Count("BouncesNumber"));
        Do("frames 600");
        Assert.Equal(3, Count("BouncesNumber"));

        // Picking up an item adds one bounce to the starting 0, hides the item and leaves its Exp
        // explosion in its place.
        Do("touch Player BouncesNumber");
        Assert.Equal(1, GM.BouncesNumbers);
        Assert.Equal(2, Count("BouncesNumber"));
        Assert.Equal(1, Count("ExpBouncesNumber"));
        float force = Player.fixedUpForce;
        Do("touch Player Resilience");
        Assert.Equal(force + 1, Player.fixedUpForce);
        Assert.Equal(1, Count("ExpResilience"));

        // Items survive an Asteroid touch but not a SmallEnemy touch: the count stays 2, then
        // drops to 1.
        Do("touch BouncesNumber Asteroid");
        Assert.Equal(2, Count("BouncesNumber"));
        Do("touch BouncesNumber SmallEnemy");
        Assert.Equal(1, Count("BouncesNumber"));
    }

    [Fact]
    public void ChuangshengResetsTheJumpAndMakesAStar()
    {
        Field();
        // Stars are counted only after 200 frames and right before the touch, so the later
        // comparison isolates the one star that appears 40 frames after contact.
        Do("frames 200");
        int stars = Stars();
        Player.allowJump = true;
        Do("touch Player Chuangsheng");
        Assert.False(Player.allowJump);
        Assert.Equal(stars, Stars());
        Do("frames 40");
        Assert.Equal(stars + 1, Stars());
    }

    [Fact]
    public void StarsAreDevouredAndTheWormholeLeadsOn()
    {
        Start();
        // Scene 33 is the timed mode, the only scene where mana is kept (see the bounds test). The
        // asteroid is placed at (1, 2, 0) so its explosion's position can be checked.
        Load(33);
        BRIVATIAPool.ShowGameObjectToName("Asteroid", "Stars").transform.position = new Vector3(1f, 2f, 0f);
        Do("touch Player Asteroid", "frames 1");
        Assert.Equal(1, GM.CurrentMana);
        Assert.Equal("1", Text("Canvas/CurrentManaText"));
        Assert.Equal(0, Count("Asteroid"));
        Assert.Equal(new Vector3(1f, 2f, 0f), Find("ExpAsteroid").transform.position);

        Field();
        // Leaving field 1 by wormhole loads scene 2, saves 2 as the reached field and grants one
        // bounce.
        Do("touch Player WormHole", "frames 1");
        Assert.Equal(2, Scene);
        Assert.Equal(2, PlayerPrefs.GetInt(GlobalData.NStarField));
        Assert.Equal(1, GM.BouncesNumbers);

        // From scene 27 the wormhole leads to 28, which is saved as the hidden-field record while
        // the normal record stays 2.
        Load(27);
        Do("touch Player WormHole", "frames 1");
        Assert.Equal(28, Scene);
        Assert.Equal(28, PlayerPrefs.GetInt(GlobalData.HideStarField));
        Assert.Equal(2, PlayerPrefs.GetInt(GlobalData.NStarField));
    }

    [Fact]
    public void SmallEnemyJumpsOrResetsThePlayerAndExplodes()
    {
        Field();
        Player.allowJump = true;
        Do("touch Player SmallEnemy");
        // Either result passes: the player bounces up or its jump is reset.
        Assert.True(Player.r2d.velocity.y > 0 || !Player.allowJump);
        Assert.Equal(0, Count("SmallEnemy"));
        Assert.Equal(1, Count("ExpSmallEnemy"));
    }

    [Fact]
    public void SmallBossLosesAndGainsHpAndBouncesThePlayer()
    {
        Field();
        Player.r2d.velocity = new Vector2(0f, 3f);
        // A boss touch turns an upward speed of 3 into a downward 3.
        Do("touch Player SmallBoss");
        Assert.Equal(-3f, Player.r2d.velocity.y);
        // The Asteroid touch is expected to heal the boss, so it outlives this second player hit
        // and falls only on the third.
        Do("touch SmallBoss Asteroid", "touch Player SmallBoss");
        Assert.Equal(1, Count("SmallBoss"));
        Do("touch Player SmallBoss");
        Assert.Equal(0, Count("SmallBoss"));
        Assert.Equal(1, Count("ExpSmallBoss"));
    }

    [Fact]
    public void FieldBossesMakeBlackHolesAndLeaveAWormhole()
    {
        Field();
        // Adds a CreateEnemy component to the Spawner object; 660 frames later one LargeBoss and
        // one BlackHole are expected.
        Do("add Spawner CreateEnemy", "frames 660");
        Assert.Equal(1, Count("LargeBoss"));
        Assert.Equal(1, Count("BlackHole"));
        // In a field, the dead medium boss leaves a wormhole beside the one already there, hence
        // 2.
        Do("touch Player MediumBoss", "touch Player MediumBoss", "touch Player MediumBoss");
        Assert.Equal(2, Count("WormHole"));
        Assert.Equal(1, Count("ExpMediumBoss"));

        // After two hits there is still one black hole; the third hit adds a second, and the
        // fourth kills the boss and leaves a third wormhole.
        Do("touch Player LargeBoss", "touch Player LargeBoss", "frames 1");
        Assert.Equal(1, Count("BlackHole"));
        Do("touch Player LargeBoss", "frames 1");
        Assert.Equal(2, Count("BlackHole"));
        Do("touch Player LargeBoss");
        Assert.Equal(3, Count("WormHole"));
        Assert.Equal(1, Count("ExpLargeBoss"));
    }

    [Fact]
    public void TimedModeSpawnsEnemiesAndLargeBossMakesStars()
    {
        Start();
        Load(33);
        Assert.Equal(1, Count("SmallEnemy"));
        Do("touch Player MediumBoss", "touch Player MediumBoss", "touch Player MediumBoss");
        // Unlike in a field, a dead medium boss leaves no wormhole in timed mode.
        Assert.Equal(0, Count("WormHole"));
        Assert.Equal(1, Count("ExpMediumBoss"));
        Do("frames 320");
        Assert.Equal(1, Count("FixedStar"));
        // 60 秒后死过的中Boss从池里再出来，血量是满的
        Do("frames 56 1", "touch Player MediumBoss");
        Assert.Equal(1, Count("MediumBoss"));
    }

    [Fact]
    public void TimedModeCountsDownAndKeepsTheBestMana()
    {
        Field();
        // ResetDataBtn is expected to put the saved field back to 1 from the 7 written here.
        PlayerPrefs.SetInt(GlobalData.NStarField, 7);
        Do("click Canvas/Test/ResetDataBtn");
        Assert.Equal(1, PlayerPrefs.GetInt(GlobalData.NStarField));
        Do("click Canvas/Test/TimeBtn", "frames 2");
        Assert.Equal(33, Scene);
        Assert.Equal("04:59", Text("Canvas/LeftTimeText"));
        // The saved best of 5 is above this round's 2, so the pause panel at the end should still
        // show 5 as the high score.
        PlayerPrefs.SetFloat(GlobalData.FENLETRAMana, 5f);
        GM.CurrentMana = 2;
        GM.BouncesNumbers = 3;
        Do("frames 1");
        Assert.Equal("2", Text("Canvas/CurrentManaText"));
        Assert.Equal("3", Text("Canvas/JumpCountText"));
        Assert.False(Find("Canvas/PausePanel").activeSelf);
        // Three hundred one-second steps run the countdown out, which is expected to end the round
        // and open the pause panel.
        Do("frames 300 1");
        Assert.True(GM.isGameOver);
        Assert.True(Find("Canvas/PausePanel").activeSelf);
        Assert.Equal("5", Text("Canvas/PausePanel/HightMana"));
    }

    [Fact]
    public void ProgressBouncesPassesAndManaKeepTheirBounds()
    {
        Start();
        PlayerPrefs.SetInt(GlobalData.NStarField, 40);
        PlayerPrefs.SetInt(GlobalData.HideStarField, 40);
        // Saved values of 40 read back capped at 33 for both records.
        Assert.Equal(33, GM.GetStarField());
        Assert.Equal(33, GM.GetHideStarField());
        // Saving from 25 records 26, from 26 it jumps to 33, and from 32 it also gives 33. The
        // hidden record goes from 31 to 32 and stays 32 when saved from 32.
        Load(25);
        GM.SaveStarField();
        Assert.Equal(26, GM.GetStarField());
        Load(26);
        GM.SaveStarField();
        Assert.Equal(33, GM.GetStarField());
        Load(31);
        GM.SaveHideStarField();
        Assert.Equal(32, GM.GetHideStarField());
        Load(32);
        GM.SaveStarField();
        GM.SaveHideStarField();
        Assert.Equal(33, GM.GetStarField());
        Assert.Equal(32, GM.GetHideStarField());

        // Bounces never go below 0 and passes stay within 0 to 10. Mana stays 0 outside scene 33,
        // while in it the value 4 is kept.
        GM.BouncesNumbers = -3;
        Assert.Equal(0, GM.BouncesNumbers);
        GM.StarfieldTeleportNumbers = 12;
        Assert.Equal(10, GM.StarfieldTeleportNumbers);
        GM.StarfieldTeleportNumbers = -1;
        Assert.Equal(0, GM.StarfieldTeleportNumbers);
        GM.CurrentMana = 4;
        Assert.Equal(0, GM.CurrentMana);
        Load(33);
        GM.CurrentMana = 4;
        Assert.Equal(4, GM.CurrentMana);
    }

    [Fact]
    public void CameraFollowsThePlayerAndZoomsWithinItsBounds()
    {
        Field();
        // Zero drag keeps a steady upward speed of 20. The camera should track the player's y at z
        // -10 zoomed out to 3.5, then settle at 1.5 once the player stops.
        Player.r2d.drag = 0f;
        Player.r2d.velocity = new Vector2(0f, 20f);
        Do("frames 120");
        Camera camera = Camera.main;
        Assert.Equal(new Vector3(0f, Player.transform.position.y, -10f), camera.transform.position);
        Assert.Equal(3.5f, camera.orthographicSize);
        Player.r2d.velocity = Vector2.zero;
        Do("frames 300");
        Assert.Equal(1.5f, camera.orthographicSize);
    }
}
