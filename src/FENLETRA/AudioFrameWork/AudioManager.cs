/*
 * Plays looping background music loaded from Resources through one AudioSource, which is fetched
 * or created lazily on first use.
 */
using UnityEngine;

namespace FENLETRA.AudioFrameWork
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioManager : AudioSingleton<AudioManager>
    {
        private AudioSource thisAudioSource;

        public AudioSource ThisAudioSource
        {
            get
            {
                // Looks up the component once and caches it; if none is found, one is added, so
                // the getter never returns null.
                if (thisAudioSource==null)
                {
                    thisAudioSource = GetComponent<AudioSource>();
                    if (thisAudioSource==null)
                    {
                        thisAudioSource= gameObject.AddComponent<AudioSource>();
                        Debug.LogWarning("添加AudioSource组件成功！");
                    }
                }
                return thisAudioSource;
            }
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        public void PlayBGM(float volume=1, string audioClip = "BGM")
        {
            // Loads by Resources-relative path without extension; a missing clip returns early and
            // leaves any current music playing untouched.
            AudioClip clip = Resources.Load<AudioClip>(audioClip);
            if (clip==null)
            {
                Debug.LogError("背景音乐加载的路径错误，请检查！");
                return;
            }
            // Volume and looping are set before the clip is assigned and Play is called, so the
            // new clip starts with them.
            ThisAudioSource.volume=volume;
            ThisAudioSource.clip = null;
            ThisAudioSource.loop = true;
            ThisAudioSource.playOnAwake = true;

            ThisAudioSource.clip = clip;
            ThisAudioSource.Play();
            Debug.Log("当前背景音乐路径：" + audioClip);
        }
    }
}
