/*
 * xUnit tests of the main menu scene (index 0). They cover spending passes and their timed refill,
 * rewarded-ad results and the daily ad allowance, the information box, the mode toggles, the
 * stamina counter and quitting on mobile. Start takes an optional action, used here to seed
 * PlayerPrefs that the menu then reads: pass counts, the next refill time, the day and its ad
 * count. Each test then clicks or toggles through Do and checks GameManager, PlayerPrefs and UI
 * text.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    const string Passes = GlobalData.StarfieldTeleportNumbers;
    const string NextLife = GlobalData.NextLifeTime;

    /// <summary>
    /// Stores the refill time as DateTime.ToBinary text; a negative number of minutes puts it in
    /// the past, so refills are already due at start.
    /// </summary>
    static void NextRefillIn(int minutes)
    {
        PlayerPrefs.SetString(NextLife, (DateTime.Now + TimeSpan.FromMinutes(minutes)).ToBinary().ToString());
    }

    [Fact]
    public void PlaySpendsAPassAndLoadsTheSavedField()
    {
        Start(() => PlayerPrefs.SetInt(GlobalData.NStarField, 5));
        // Setting isGameOver first checks that Play clears it. The saved field 5 becomes the
        // loaded scene, one pass is spent and a refill time is written.
        GM.isGameOver = true;
        Do("click Canvas/PlayBtn", "frames 1");
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(9, GM.StarfieldTeleportNumbers);
        Assert.False(GM.isGameOver);
        Assert.True(PlayerPrefs.HasKey(NextLife));
    }

    [Fact]
    public void PlayWithoutPassesShowsTheInformationBoxAndExitQuits()
    {
        Start(() =>
        {
            PlayerPrefs.SetInt(Passes, 0);
            NextRefillIn(20);
        });
        // With no passes and a refill 20 minutes away, Play stays in the menu and shows the rest
        // message instead.
        Do("click Canvas/PlayBtn", "frames 1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Find("Canvas/InformationBox").activeSelf);
        Assert.Equal("请放下手机，运动下身体后再来游戏吧！", Text("Canvas/InformationBox/InformationText"));
        Do("click Canvas/ExitBtn");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PassesRefillFromTheSavedTimeUpToTen()
    {
        Start(() =>
        {
            PlayerPrefs.SetInt(Passes, 5);
            NextRefillIn(-75);
        });
        // Five passes with the refill due 75 minutes ago give 8 and a 14–15 minute countdown. This
        // fits three refills 30 minutes apart from the stored time.
        Assert.Equal("8", Text("Canvas/DevourCountBG/Count"));
        Assert.Matches("^1[45]:[0-5][0-9]$", Text("Canvas/DevourCountBG/Time"));

        Start(() =>
        {
            PlayerPrefs.SetInt(Passes, 9);
            NextRefillIn(-540);
        });
        // At the cap of 10 the countdown text is empty.
        Assert.Equal("10", Text("Canvas/DevourCountBG/Count"));
        Assert.Equal("", Text("Canvas/DevourCountBG/Time"));
    }

    [Fact]
    public void FinishedAdGivesBouncesAndAPassUpToTheDaysCount()
    {
        Start(() =>
        {
            PlayerPrefs.SetInt(Passes, 5);
            NextRefillIn(20);
            PlayerPrefs.SetInt(GlobalData.Today, DateTime.Now.Day);
            PlayerPrefs.SetInt(GlobalData.ADCountToday, 2);
        });
        Assert.True(Get<Button>("Canvas/AdBtn").interactable);
        // With 2 ads left today, a finished ad is expected to give 2 bounces and one pass, here
        // from 5 to 6.
        Do("click Canvas/AdBtn");
        Assert.Equal(2, GM.BouncesNumbers);
        Assert.Equal(6, GM.StarfieldTeleportNumbers);
        Assert.Equal("谢谢观看，送您一些小奖励，祝你游戏愉快！", Text("Canvas/InformationBox/InformationText"));

        // 重新载入菜单后，旧的广告按钮不再领奖，剩下的次数从存档读出
        Load(0);
        Do("click Canvas/AdBtn");
        Assert.Equal(4, GM.BouncesNumbers);
        Assert.Equal(7, GM.StarfieldTeleportNumbers);
        Assert.Equal(0, PlayerPrefs.GetInt(GlobalData.ADCountToday));
        // With the day's count at 0, the button gives nothing and shows the used-up message.
        Do("click Canvas/AdBtn");
        Assert.Equal(4, GM.BouncesNumbers);
        Assert.Equal("今天的广告次数已经用完了，明天再来吧！", Text("Canvas/InformationBox/InformationText"));
    }

    [Fact]
    public void AdFailuresShowTheirMessagesWithoutReward()
    {
        Start();
        UnityAd ad = Get<UnityAd>("Canvas/AdBtn");
        // Calls the ad callbacks directly: skipped, failed and error results each show their own
        // message, and none grants bounces.
        ad.OnUnityAdsDidFinish("159753", ShowResult.Skipped);
        Assert.Equal("不好意思哦，因为没有完整的看完这个广告所有没有奖励了！", Text("Canvas/InformationBox/InformationText"));
        ad.OnUnityAdsDidFinish("159753", ShowResult.Failed);
        Assert.Equal("不好意思哦，由于未知的错误，这个广告放不了了！", Text("Canvas/InformationBox/InformationText"));
        ad.OnUnityAdsDidError("timeout");
        Assert.Equal("广告加载失败，请检查网络！", Text("Canvas/InformationBox/InformationText"));
        Assert.Equal(0, GM.BouncesNumbers);

        // A UnityAd added to a fresh object without a game ID is expected to report the missing ID
        // at once.
        Do("add Canvas/NoIdAd Button", "add Canvas/NoIdAd UnityAd");
        Assert.Equal("请填写游戏ID！", Text("Canvas/InformationBox/InformationText"));
    }

    [Fact]
    public void ANewDayResetsTheDaysAdCount()
    {
        // Day % 28 + 1 is never today and always a valid day in any month: day 28 gives 1 and day
        // 31 gives 4.
        int otherDay = DateTime.Now.Day % 28 + 1;
        Start(() => PlayerPrefs.SetInt(GlobalData.Today, otherDay));
        // The reset is expected only from 1 a.m. Before that, the stored day stays and the unset
        // count reads 0. After it, the day becomes today and the count becomes 6.
        bool reset = DateTime.Now.Hour >= 1;
        Assert.Equal(reset ? DateTime.Now.Day : otherDay, PlayerPrefs.GetInt(GlobalData.Today));
        Assert.Equal(reset ? 6 : 0, PlayerPrefs.GetInt(GlobalData.ADCountToday));
    }

    [Fact]
    public void InformationBoxOpensWithItsTextAndCloses()
    {
        Start();
        Get<InformationBox>("Canvas/InformationBox").ShowInformationBox("你好");
        Assert.True(Find("Canvas/InformationBox").activeSelf);
        Assert.Equal("你好", Text("Canvas/InformationBox/InformationText"));
        Do("frames 1", "click Canvas/InformationBox/CloseButton");
        Assert.False(Find("Canvas/InformationBox").activeSelf);
    }

    [Fact]
    public void ModeTogglesSetAndSaveTheMode()
    {
        // Toggle keys are GlobalData.Toggle plus the toggle number, 3 being multipoint; a saved 1
        // there picks the mode at start.
        Start(() => PlayerPrefs.SetInt(GlobalData.Toggle + "3", 1));
        Assert.Equal(GestureOperationMode.MultipointMode, GM.OperationMode);
        Do("toggle Canvas/1 on");
        Assert.Equal(GestureOperationMode.OneHandedMode, GM.OperationMode);
        Do("toggle Canvas/2 on");
        Assert.Equal(GestureOperationMode.TwoHandedMode, GM.OperationMode);
        Assert.Equal(1, PlayerPrefs.GetInt(GlobalData.Toggle + "2"));
        // Turning toggle 2 off saves 0 for it but leaves the mode unchanged.
        Do("toggle Canvas/2 off");
        Assert.Equal(GestureOperationMode.TwoHandedMode, GM.OperationMode);
        Assert.Equal(0, PlayerPrefs.GetInt(GlobalData.Toggle + "2"));
    }

    [Fact]
    public void StaminaRefillsChangesWithTheMouseAndIsSavedOnQuit()
    {
        Start(() =>
        {
            // Raw keys A and NextLifeTime: the saved 3 shows as 6 after 25 seconds, mouse button 0
            // takes one and button 1 gives one back.
            PlayerPrefs.SetInt("A", 3);
            PlayerPrefs.SetString("NextLifeTime", (DateTime.Now - TimeSpan.FromSeconds(25)).ToBinary().ToString());
        });
        Assert.Equal("6", Text("Stamina/Number"));
        Do("mouse 0", "frames 1");
        Assert.Equal("5", Text("Stamina/Number"));
        Do("mouse 1", "frames 1");
        Assert.Equal("6", Text("Stamina/Number"));
        PlayerPrefs.SetInt("A", 0);
        // A was zeroed just before, so the 6 read afterwards must come from the stamina script
        // saving on quit, together with its next refill time.
        Do("quit");
        Assert.Equal(6, PlayerPrefs.GetInt("A"));
        Assert.Equal(Get<TimeTest>("Stamina").nextLifeTime.ToBinary().ToString(), PlayerPrefs.GetString("NextLifeTime"));
    }

    [Fact]
    public void EscapeOnAMobilePlatformQuitsThroughTheActivity()
    {
        // Only with mobile: true is Escape expected to log the activity call QuitApplication.
        Start(mobile: true);
        Assert.Contains("currentActivity.QuitApplication()", Log(() => Do("key Escape", "frames 1")));
        Start();
        Assert.DoesNotContain("QuitApplication", Log(() => Do("key Escape", "frames 1")));
    }
}
