/*
 * Runs the HUD for a timed round. Awake clears GameManager's mana and game-over flag. Each frame
 * then counts down from TimeLimit, shows the minutes and seconds, and refreshes the bounce count,
 * the mana and the hint for the current gesture mode. When time runs out or isGameOver turns true,
 * GameOver opens the pause panel and sets the flag, and from then on every Update only repeats
 * that step.
 */
using UnityEngine;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;

/// <summary>
/// 限时模式场景UI控制器
/// </summary>
public class LimitedTimeModeSceneUIController : MonoBehaviour
{
    private float currentLeftTime;
    /// <summary>
    /// In seconds: GlobalData.TimeLimit is 300, which shows as "05:00".
    /// </summary>
    public float TimeLimit = GlobalData.TimeLimit;//游戏时间限制

    private GameObject PausePanel;
    GameObject oneHandedModeObj;//单手操作提醒对象
    GameObject twoHandedModeObj;//双手操作提醒对象
    GameObject multipointModeObj;//多点操作提醒对象

    private Text JumpCountText;//当前可以使用的跳跃次数
    private Text CurrentManaText;//当前吸収到的规则点
    private Text LeftTimeText;//剩余时间

    private void Awake()
    {
        // These are reset in Awake so that a flag left true by an earlier round does not end this
        // round on its first frame.
        GameManager.Instance.CurrentMana = 0;
        GameManager.Instance.isGameOver = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        PausePanel = transform.Find("PausePanel").gameObject;

        JumpCountText = transform.Find("JumpCountText").GetComponent<Text>();
        CurrentManaText = transform.Find("CurrentManaText").GetComponent<Text>();
        LeftTimeText = transform.Find("LeftTimeText").GetComponent<Text>();

        currentLeftTime = TimeLimit;

        oneHandedModeObj = transform.Find("OneHandedMode").gameObject;
        twoHandedModeObj = transform.Find("TwoHandedMode").gameObject;
        multipointModeObj = transform.Find("MultipointMode").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.isGameOver == true)//游戏结束
        {
            GameOver();
            return;
        }

        UpdateGestureOperationMode();//手势操作模式

        if (currentLeftTime > 0)
        {
            currentLeftTime -= Time.deltaTime;
            // Example: with 125.7 seconds left, minutes is 2 and seconds is 125 - 120 = 5, shown
            // as "02:05".
            int minutes = (int)(currentLeftTime / 60);//s->m
            int seconds = (int)currentLeftTime - minutes * 60;//减去m,得到s
            LeftTimeText.text = string.Format("{0}:{1}", minutes.ToString("00"), seconds.ToString("00"));//显示游戏剩余时间
            // The round ends at half a second rather than zero, so the display has already reached
            // "00:00" when the pause panel opens.
            if (currentLeftTime <= 0.5)
            {
                GameOver();//游戏结束
                return;
            }
        }


        JumpCountText.text = GameManager.Instance.BouncesNumbers.ToString();//可使用跳跃次数
        CurrentManaText.text = GameManager.Instance.CurrentMana.ToString();//当前吸収到的规则点

    }

    //暂停按钮事件
    public void OnPauseBtnClick()
    {
        PausePanel.SetActive(true);
    }
    //游戏结束
    void GameOver()
    {
        // Opening the pause panel is also how the end of the round is shown.
        OnPauseBtnClick();
        GameManager.Instance.isGameOver = true;
    }

    //更新手势操作模式是
    void UpdateGestureOperationMode()
    {
        // Exactly one hint object is shown for each known mode; any other value leaves all three
        // as they were.
        switch (GameManager.Instance.OperationMode)
        {
            case GestureOperationMode.OneHandedMode:
                oneHandedModeObj.SetActive(true);
                twoHandedModeObj.SetActive(false);
                multipointModeObj.SetActive(false);
                break;
            case GestureOperationMode.TwoHandedMode:
                oneHandedModeObj.SetActive(false);
                twoHandedModeObj.SetActive(true);
                multipointModeObj.SetActive(false);
                break;
            case GestureOperationMode.MultipointMode:
                oneHandedModeObj.SetActive(false);
                twoHandedModeObj.SetActive(false);
                multipointModeObj.SetActive(true);
                break;
        }
    }
}
