/*
 * Starts the background music clip "BGM" at the set volume when the scene starts.
 */
using UnityEngine;
using FENLETRA.AudioFrameWork;

public class PlayBGM : MonoBehaviour
{
    public float volume = 1;

    private void Start()
    {
        AudioManager.Instance.PlayBGM(volume, "BGM");
    }
}
