/*
 * Hides its own object whenever it becomes enabled while the game is over.
 */
using UnityEngine;
using FENLETRA.SingletonFrameWork;


/// <summary>
/// 用于关闭界面的公用脚本
/// </summary>
public class CloseButton : MonoBehaviour
{
    void OnEnable()
    {
        if (SingletonBase<GameManager>.Instance.isGameOver)
        {
            this.gameObject.SetActive(false);
        }
    }
}
