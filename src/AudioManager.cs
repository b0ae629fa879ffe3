using UnityEngine;

/// <summary>
/// Plays sounds that are heard everywhere, reachable through Instance.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    AudioSource myAudio;

    void Awake()
    {
        Instance = this;
        myAudio = GetComponent<AudioSource>();
    }

    public void PlayGlobalAudio(AudioClip clip)
    {
        myAudio.PlayOneShot(clip);
    }
}
