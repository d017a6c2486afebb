using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeTest : MonoBehaviour
{
    public TimeSpan recoveryTime = new TimeSpan(0, 0, 10);//回复一点体力的时间;
    public DateTime nextLifeTime;//下一次回复体力的时间点
    private readonly int maxStamina = 10;//最大体力数
    public Text numberText;//体力的数值文本
    private int stamina;//当前体力数
    private Text timeText;

    // Start is called before the first frame update
    void Start()//开始游戏的时候，赋值数值和游戏上次退出游戏时间
    { 
        timeText = GetComponent<Text>();
        // With no saved value the default is "now", so the first Update refills one point
        // immediately.
        string dateString = PlayerPrefs.GetString("NextLifeTime", DateTime.Now.ToBinary().ToString());
        if (dateString.Length> 0)
        {
            nextLifeTime = DateTime.FromBinary(Int64.Parse(dateString));
        }
        stamina = PlayerPrefs.GetInt("A", 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Catches up every interval missed while away; e.g. 35 seconds elapsed at 10 seconds per
        // point adds 3, stopping at maxStamina.
        while (stamina < maxStamina && nextLifeTime <= DateTime.Now)
        {
            stamina += 1;
            PlayerPrefs.SetInt("A", stamina);
            nextLifeTime = nextLifeTime + recoveryTime;
        }
        if (stamina < maxStamina)
        {
            // Only Minutes and Seconds are shown, so a wait of an hour or more would display
            // wrapped values.
            TimeSpan ts = nextLifeTime - DateTime.Now;
            if (ts.TotalSeconds > 0)
            {
                timeText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
        }
        if (stamina >= maxStamina)
        {
            // While full the next refill keeps sliding forward, so the first refill after spending
            // comes one full interval later.
            nextLifeTime = DateTime.Now + recoveryTime;
            timeText.text = "FULL";
        }
        if (Input.GetMouseButtonDown(0))//体力减一
        {
            // Mouse buttons change the count without bounds; it can go below zero or above
            // maxStamina.
            stamina -= 1;
            PlayerPrefs.SetInt("A", stamina);
        }
        if (Input.GetMouseButtonDown(1))//体力加一
        {
            stamina += 1;
            PlayerPrefs.SetInt("A", stamina);
        }
        numberText.text = stamina.ToString();//数字显示
    }
    //游戏退出的时候保存数值和时间
    private void OnApplicationQuit()
    {
        // Stored as the ToBinary Int64 in text, matching the Int64.Parse in Start.
        PlayerPrefs.SetString("NextLifeTime", nextLifeTime.ToBinary().ToString());
        PlayerPrefs.SetInt("A", stamina);
    }
}
