using UnityEngine;
using UnityEngine.UI;
using FENLETRA.SingletonFrameWork;

public class JumpCount : MonoBehaviour
{
    Text thisText;

    // Start is called before the first frame update
    void Start()
    {
        thisText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // This is polled every frame, so any change to BouncesNumbers shows by the next frame.
        thisText.text = GameManager.Instance.BouncesNumbers.ToString();
    }
}
