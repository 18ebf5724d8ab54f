/*
 * Builds one AudioSource per assigned clip on this object in Start and exposes them for other
 * scripts to play; a source whose clip is unassigned stays null.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    [HideInInspector]
    public AudioSource ButtonAudioSource;
    public AudioClip ButtonAudioClip;

    [HideInInspector]
    public AudioSource CollectibleAudioSource;
    public AudioClip CollectibleAudioClip;

    [HideInInspector]
    public AudioSource CoinAudioSource;
    public AudioClip CoinAudioClip;

    // Use this for initialization
    void Start()
    {
        if (ButtonAudioClip)
        {
            ButtonAudioSource = CreateAudioSource(ButtonAudioClip, this.gameObject);
        }
        if (CollectibleAudioClip)
        {
            CollectibleAudioSource = CreateAudioSource(CollectibleAudioClip, this.gameObject);
        }
        if (CoinAudioClip)
        {
            CoinAudioSource = CreateAudioSource(CoinAudioClip, this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The gameObject parameter hides the inherited property, so the source goes on whatever object
    /// is passed in. It is set not to play on awake and not to loop, so it sounds only when Play is
    /// called.
    /// </summary>
    public AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject)
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.playOnAwake = false;
        audioSource.loop = false;
        audioSource.rolloffMode = AudioRolloffMode.Linear;
        audioSource.Stop();

        return audioSource;
    }
}
