/*
 * Debug helpers: buttons write 1 to the NStarField preference or load scene build index 33. Each
 * frame, if testText is assigned, it prints the player's jump flag, the time scale, the game-over
 * flag, and the player and main camera positions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;

public class Test : MonoBehaviour
{
    public Text testText;

    public void ResetData()
    {
        PlayerPrefs.SetInt("NStarField", 1);
    }
    public void TimeBtn()
    {
        SceneManager.LoadScene(33);
    }

    // Update is called once per frame
    void Update()
    {
        if (testText != null)
        {
            testText.text = "玩家跳跃：" + SingletonBase<PlayerController>.Instance.allowJump
                + "\n当前时间缩放：" + Time.timeScale 
                + "\n游戏是否结束：" + SingletonBase<GameManager>.Instance.isGameOver 
                + "\n玩家位置：" + SingletonBase<PlayerController>.Instance.transform.position
                + "\n相机位置：" + Camera.main.transform.position
                ;
        }
    }
}
