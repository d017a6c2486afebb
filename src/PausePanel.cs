using UnityEngine;
using UnityEngine.UI;
using FENLETRA.SaveFrameWork;
using FENLETRA.SingletonFrameWork;

//暂停面板
public class PausePanel : MonoBehaviour
{
    private Text HightMana;
    private Button ResetBtn;
    private Button ReturnBtn;

    private void Awake()
    {
        // Listeners are bound in Awake, so GameManager.Instance must exist before this panel
        // wakes.
        HightMana = transform.Find("HightMana").GetComponent<Text>();

        ResetBtn = transform.Find("ResetBtn").GetComponent<Button>();
        ResetBtn.onClick.AddListener(GameManager.Instance.OnResetBtnClick);

        ReturnBtn = transform.Find("ReturnBtn").GetComponent<Button>();
        ReturnBtn.onClick.AddListener(GameManager.Instance.OnReturnBtnClick);
    }

    private void OnEnable()
    {
        // This runs on every open. It shows what SaveTools returns for the "FENLETRA_Mana" key,
        // given this round's mana.
        HightMana.text = SaveTools.LocalFloatData(GameManager.Instance.CurrentMana, "FENLETRA_Mana", true).ToString();
    }
}
