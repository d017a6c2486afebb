/*
 * A button that shows a rewarded video ad a limited number of times per day. Awake registers this
 * object as the ad listener and initializes the service. The button becomes usable once the
 * placement reports ready, and a finished view adds two bounces and one teleport to GameManager.
 * The number of views left today is kept in PlayerPrefs and reset in OnEnable when the day
 * changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using FENLETRA.SingletonFrameWork;

//广告管理器
public class UnityAd : MonoBehaviour, IUnityAdsListener
{
    [Header("游戏ID,一般都是谷歌商店的那个ID")]
    public string gameId = string.Empty;
    readonly string placementId = "159753";//placementId这个ID如果名称相同，在UnityAd.Show会弹出异常
    [Header("是否使用测试广告,这里的设置需要和编辑器里的设置保持一致")]
    public bool TestAD = false;
    Button thisBtn;

    [Header("每可观看广告的次数")]
    public int ADCount = 6;

    int currentADCount;

    InformationBox informationBox;
    /// <summary>
    /// On first use, searches the root transform for a child named InformationBox, then caches it.
    /// </summary>
    InformationBox Information
    {
        get
        {
            if (informationBox == null)
            {
                informationBox = transform.root.Find("InformationBox").GetComponent<InformationBox>();
            }
            return informationBox;
        }
    }

    void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisBtn.onClick.AddListener(ShowRewardedVideo);
        thisBtn.interactable = Advertisement.IsReady(placementId);
        if (string.IsNullOrEmpty(gameId))
        {
            Information.ShowInformationBox("请填写游戏ID！");
        }
        else
        {
            Advertisement.AddListener(this);
            Advertisement.Initialize(gameId, TestAD);
        }
    }

    private void OnEnable()
    {
        var lastADDay = PlayerPrefs.GetInt("FENLETRA_星球吞噬者_Today", 0);//查看上次看广告的时间
        var currentDay = DateTime.Now.Day;
        var currentHour = DateTime.Now.Hour;
        // Only the day of the month is stored, and the reset waits until 1 a.m. Last seen on day
        // 14 and opened at 00:30 on day 15, the old count stays until 01:00.
        if (lastADDay != currentDay && currentHour >= 1)//隔天后的凌晨重置广告次数
        {
            PlayerPrefs.SetInt("FENLETRA_星球吞噬者_Today", currentDay);
            currentADCount = ADCount;
            PlayerPrefs.SetInt("FENLETRA_星球吞噬者_ADCountToday", currentADCount);
        }
        //今天还能看的次数
        currentADCount = PlayerPrefs.GetInt("FENLETRA_星球吞噬者_ADCountToday", ADCount);
    }

    private void OnDestroy()
    {
        //随场景销毁时移除监听，不再接收广告消息
        Advertisement.RemoveListener(this);
    }

    void ShowRewardedVideo()
    {
        if (currentADCount <= 0)
        {
            Information.ShowInformationBox("今天的广告次数已经用完了，明天再来吧！");
            return;
        }
        // The view is counted and saved before the ad plays, so a skipped or failed ad still uses
        // up one of the day's views.
        currentADCount--;
        PlayerPrefs.SetInt("FENLETRA_星球吞噬者_ADCountToday", currentADCount);
        Advertisement.Show(placementId);
    }

    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        if (showResult == ShowResult.Finished)
        {
            Information.ShowInformationBox("谢谢观看，送您一些小奖励，祝你游戏愉快！");
            GameManager.Instance.BouncesNumbers += 2;
            GameManager.Instance.StarfieldTeleportNumbers+=1;
        }
        else if (showResult == ShowResult.Skipped)
        {
            Information.ShowInformationBox("不好意思哦，因为没有完整的看完这个广告所有没有奖励了！");
        }
        else if (showResult == ShowResult.Failed)
        {
            Information.ShowInformationBox("不好意思哦，由于未知的错误，这个广告放不了了！");
        }
    }

    public void OnUnityAdsReady(string placementId)
    {
        // Ready reports for other placements are ignored.
        if (placementId == this.placementId)
        {
            thisBtn.interactable = true;
        }
    }


    public void OnUnityAdsDidError(string message)
    {
        Information.ShowInformationBox("广告加载失败，请检查网络！");
    }

    public void OnUnityAdsDidStart(string placementId)
    {
        
    }
}
