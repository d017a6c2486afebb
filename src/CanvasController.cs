/*
 * Drives the in-game HUD. Start looks up the child UI elements by name and binds the lose panel's
 * two buttons to GameManager handlers. Update then polls the GameManager singleton every frame: it
 * shows the lose panel once the game is over, makes one of the three gesture-mode objects visible
 * to match OperationMode, and writes the remaining bounce count to the jump counter. Every field
 * is filled in Start, so a missing child name makes Find return null and the GetComponent call
 * after it throws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;

public class CanvasController : MonoBehaviour
{
    private GameObject LosePanel;

    /// <summary>
    /// 手势操作模式
    /// </summary>
    private GameObject oneHandedModeObj;
    private GameObject twoHandedModeObj;
    private GameObject multipointModeObj;


    private Text starDomainText;//示当前星域文本

    private Text JumpCountText;//显示玩家跳跃剩余次数的文本
    private Button ResetBtn; 
    private Button ReturnBtn;

    // Start is called before the first frame update
    void Start()
    {
        starDomainText = transform.Find("StarDomainText").GetComponent<Text>();
        // Turns the scene name into the domain label, e.g. a scene named StarDomain3 shows 星域-3; a
        // name without StarDomain is shown unchanged.
        starDomainText.text = SceneManager.GetActiveScene().name.Replace("StarDomain", "星域-");


        JumpCountText = transform.Find("JumpCountText").GetComponent<Text>();

        LosePanel = transform.Find("LosePanel").gameObject;
        ResetBtn = LosePanel.transform.Find("ResetBtn").GetComponent<Button>();
        // The handlers are bound once, to the GameManager instance that exists when Start runs.
        ResetBtn.onClick.AddListener(SingletonBase<GameManager>.Instance.OnResetBtnClick);
        ReturnBtn = LosePanel.transform.Find("ReturnBtn").GetComponent<Button>();
        ReturnBtn.onClick.AddListener(SingletonBase<GameManager>.Instance.OnReturnBtnClick);

        #region 手势操作模式
        oneHandedModeObj = transform.Find("OneHandedMode").gameObject;
        twoHandedModeObj = transform.Find("TwoHandedMode").gameObject;
        multipointModeObj = transform.Find("MultipointMode").gameObject;
        #endregion
    }

    // Update is called once per frame
    void Update()
    {
        if (SingletonBase<GameManager>.Instance.isGameOver)
        {
            // This class only ever activates the panel and never hides it again.
            LosePanel.SetActive(true);
        }

        UpdateGestureOperationMode();//更新手势操作模式

        JumpCountText.text = SingletonBase<GameManager>.Instance.BouncesNumbers.ToString();
    }

    /// <summary>
    /// 更新手势操作模式
    /// </summary>
    void UpdateGestureOperationMode()
    {
        // A mode outside the three cases leaves all three objects as they were.
        switch (SingletonBase<GameManager>.Instance.OperationMode)
        {
            case GestureOperationMode.OneHandedMode:
                {
                    oneHandedModeObj.SetActive(true);
                    twoHandedModeObj.SetActive(false);
                    multipointModeObj.SetActive(false);
                }
                break;
            case GestureOperationMode.TwoHandedMode:
                {
                    oneHandedModeObj.SetActive(false);
                    twoHandedModeObj.SetActive(true);
                    multipointModeObj.SetActive(false);

                }
                break;
            case GestureOperationMode.MultipointMode:
                {
                    oneHandedModeObj.SetActive(false);
                    twoHandedModeObj.SetActive(false);
                    multipointModeObj.SetActive(true);
                }
                break;
        }
    }
}
