/*
 * Plays one clip picked at random from GameManager's clip list through the attached AudioSource. A
 * clip only starts when nothing is already playing, so a call made while a clip sounds is ignored
 * rather than queued or cutting it off.
 */
using UnityEngine;
using FENLETRA.AudioFrameWork;
using FENLETRA.SingletonFrameWork;

//音效管理器
[RequireComponent(typeof(AudioSource))]
public class AudioClipManage : SingletonBase<AudioClipManage>
{
    private AudioSource thisAS;

    /// <summary>
    /// Gets the AudioSource on first use and caches it for later calls.
    /// </summary>
    private AudioSource ThisAudioSource
    {
        get
        {
            if (thisAS == null)
            {
                thisAS = GetComponent<AudioSource>();     
            }
            if (thisAS != null)
            {
                return thisAS;
            }
            else
            { 
                return null;
            }         
        }
    }

    public void PlayAudiClip()
    {
        int typeInt = Random.Range(0, GameManager.Instance.GetAllAudioClip.Length);
        if (!ThisAudioSource.isPlaying)
        {
            ThisAudioSource.clip = GameManager.Instance.GetAllAudioClip[typeInt];
            ThisAudioSource.Play();
        }
    }
}
