/*
 * Refills GameManager's teleport count by one every thirty minutes, up to its maximum, and shows
 * the count and a countdown. Start reads the next refill time from PlayerPrefs and only
 * SaveNextLifeTime writes it back, so time that passed while the game was closed is credited on
 * the first Update.
 */
using UnityEngine;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;
using System;

/// <summary>
/// 星球吞噬者备用券事件
/// </summary>
public class DevourCount : MonoBehaviour
{
    private Text countText;
    private Text timeText;
    readonly TimeSpan recoveryTime = new TimeSpan(0, 30, 0);
    DateTime nextLifeTime;

    // Start is called before the first frame update
    void Start()
    {
        countText = transform.Find("Count").GetComponent<Text>();
        timeText = transform.Find("Time").GetComponent<Text>();

        var str = PlayerPrefs.GetString("FENLETRA_星球吞噬者_NextLifeTime", DateTime.Now.ToBinary().ToString());

        if (str.Length > 0)
        {
            nextLifeTime = DateTime.FromBinary(long.Parse(str));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Catches up on every refill that is due. With nextLifeTime 70 minutes past and room for
        // three, it grants three and leaves the next refill 20 minutes ahead.
        while (GameManager.Instance.StarfieldTeleportNumbers < GameManager.MaxStarfieldTeleportNumbers && nextLifeTime <= DateTime.Now)
        {
            GameManager.Instance.StarfieldTeleportNumbers++;
            nextLifeTime += recoveryTime;
        }

        //如果没有满就开始回复,时间最大为recoveryTime
        if (GameManager.Instance.StarfieldTeleportNumbers < GameManager.MaxStarfieldTeleportNumbers)
        {
            TimeSpan time = nextLifeTime - DateTime.Now;
            if (time.TotalSeconds > 0)
            {
                timeText.text = string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
            }
        }

        //计数器要满时，就停止
        if (GameManager.Instance.StarfieldTeleportNumbers >= GameManager.MaxStarfieldTeleportNumbers)
        {
            // While the count is full the deadline is pushed forward each frame, so the countdown
            // starts at a full thirty minutes once a teleport is spent.
            nextLifeTime = DateTime.Now + recoveryTime;
            timeText.text = "";
        }

        countText.text = GameManager.Instance.StarfieldTeleportNumbers.ToString();
    }

    public void SaveNextLifeTime() 
    {
        PlayerPrefs.SetString("FENLETRA_星球吞噬者_NextLifeTime", nextLifeTime.ToBinary().ToString());
    }

}
