/*
 * Hides this object when its child CloseButton is clicked; the button is looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

//关闭这个对象
public class CloseThis : MonoBehaviour
{
    Button thisBtn;
    private void Start()
    {
        thisBtn = transform.Find("CloseButton").GetComponent<Button>();
        thisBtn.onClick.AddListener(OnCloseBtnClick);
    }

    void OnCloseBtnClick()
    {
        gameObject.SetActive(false);
    }
}
