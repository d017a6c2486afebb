/*
 * A message popup: ShowInformationBox writes the given text and makes the box visible.
 */
using UnityEngine;
using UnityEngine.UI;

//信息提供框
public class InformationBox : MonoBehaviour
{
    public Text InformationText;

    public void ShowInformationBox(string information)
    {
        InformationText.text = information;
        gameObject.SetActive(true);
    }
}
