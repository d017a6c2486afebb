/*
 * Makes the button clickable only if StarfieldTeleportNumbers is above zero when the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;

public class ResetBtn : MonoBehaviour
{
    private Button thisBtn;//重置星图位置按钮

    private void Awake()
    {
        thisBtn = GetComponent<Button>();
    }
    /// <summary>
    /// The count is not rechecked while the object stays active, so a change shows only after it is
    /// enabled again.
    /// </summary>
    private void OnEnable()
    {
        if (SingletonBase<GameManager>.Instance.StarfieldTeleportNumbers > 0)
        {
            thisBtn.interactable = true;
        }
        else
        {
            thisBtn.interactable = false;
        }
    }
}
