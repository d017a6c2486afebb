/*
 * Base for pickups: Start rolls randomIndex from 1 to 100 for the subclasses' effect chances,
 * ShowInit does nothing, and HideInit plays the shared audio clip.
 */
using UnityEngine;
using FENLETRA.SingletonFrameWork;

public class ItemBase : MonoBehaviour
{
    protected int randomIndex;
    protected virtual void Start()
    {
        randomIndex = Random.Range(1, 101);
    }

    /// <summary>
    /// 道具显示后的初始化
    /// </summary>
    public virtual void ShowInit()
    {
    }
    /// <summary>
    /// 道具隐藏时的初始化
    /// </summary>
    public virtual void HideInit()
    {
        SingletonBase<AudioClipManage>.Instance.PlayAudiClip();
    }
}
