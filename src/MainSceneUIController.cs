/*
 * Wires the main menu. Exit quits the application. Play starts a round by spending one teleport
 * and loading the scene that GameManager.GetStarField returns, or shows a message in the
 * information box when no teleports are left.
 */
using UnityEngine;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;
using UnityEngine.SceneManagement;

//主场景UI控制器
public class MainSceneUIController : MonoBehaviour
{
    Button PlayBtn;//开始按钮
    Button ExitBtn;//退出按钮
    DevourCount devourCount;
    InformationBox informationBox;

    // Start is called before the first frame update
    void Start()
    {
        ExitBtn = transform.Find("ExitBtn").GetComponent<Button>();
        ExitBtn.onClick.AddListener(() => { Application.Quit(); });

        devourCount = transform.Find("DevourCountBG").GetComponent<DevourCount>();
        informationBox = transform.Find("InformationBox").GetComponent<InformationBox>();

        PlayBtn = transform.Find("PlayBtn").GetComponent<Button>();
        PlayBtn.onClick.AddListener(PlayBtnOnClick);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void PlayBtnOnClick()
    {
        if (GameManager.Instance.StarfieldTeleportNumbers > 0)
        {
            // This is saved before the count drops. While the count is full, DevourCount keeps the
            // refill time thirty minutes ahead, so the saved countdown starts from this click.
            devourCount.SaveNextLifeTime();
            GameManager.Instance.StarfieldTeleportNumbers -=1;
            GameManager.Instance.isGameOver = false;
            SceneManager.LoadScene(GameManager.Instance.GetStarField());
        }
        else
        {
            informationBox.ShowInformationBox("请放下手机，运动下身体后再来游戏吧！");
        }
    }
}
