using FENLETRA.SingletonFrameWork;
using UnityEngine;

namespace FENLETRA.AudioFrameWork
{
    /// <summary>
    /// 音频管理器的单例基类
    /// </summary>
    public class AudioSingleton<T> : SingletonBase<T> where T : MonoBehaviour
    {
    }
}
