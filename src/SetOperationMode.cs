/*
 * Each toggle keeps its own on/off state in PlayerPrefs, under a key that ends with the object's
 * name. When switched on, it sets GameManager's gesture mode from that name, which is "1", "2" or
 * "3".
 */
using UnityEngine;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;

//设置操作模式
public class SetOperationMode : MonoBehaviour
{
    Toggle thisToggle;

    void Awake()
    {

    }
    void Start()
    {
        thisToggle = GetComponent<Toggle>();
        // The listener is added before the saved state is applied. Restoring a saved true onto a
        // toggle that is off therefore fires OnValueChanged and reapplies the mode at start.
        thisToggle.onValueChanged.AddListener(OnValueChanged);

        var valueInt = PlayerPrefs.GetInt("FENLETRA_星球吞噬者_Toggle" + gameObject.name, 0);
        thisToggle.isOn = valueInt != 0;
    }

    /// <param name="isOn">打开按钮，也会执行一次，具体的判断需要自己编写</param>
    void OnValueChanged(bool isOn)
    {
        if (isOn)
        {
            switch (gameObject.name)
            {
                // A name other than these three still saves the flag but leaves the mode
                // unchanged.
                case "1":
                    GameManager.Instance.OperationMode = GestureOperationMode.OneHandedMode;
                    break;
                case "2":
                    GameManager.Instance.OperationMode = GestureOperationMode.TwoHandedMode;
                    break;
                case "3":
                    GameManager.Instance.OperationMode = GestureOperationMode.MultipointMode;
                    break;
            }
            PlayerPrefs.SetInt("FENLETRA_星球吞噬者_Toggle" + gameObject.name, 1);
        }
        else
        {
            PlayerPrefs.SetInt("FENLETRA_星球吞噬者_Toggle" + gameObject.name, 0);
            return;
        }
    }
}
