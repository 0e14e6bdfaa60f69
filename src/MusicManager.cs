using UnityEngine;

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// One clip per MusicClipName, in the enum's order.
    /// </summary>
    public AudioClip[] musicClips;

    /// <summary>
    /// Set in Awake, so that other scripts' Start can already call SetMusic.
    /// </summary>
    private static GameObject self;

    private void Awake()
    {
        self = gameObject;
    }

    /// <summary>
    /// The opening plays once; Update then follows it with the loop.
    /// </summary>
    private void Update()
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        if (audioSource.clip == musicClips[(int)MusicClipName.BossBattleOpening] && !audioSource.isPlaying)
        {
            SetMusic(MusicClipName.BossBattleLoop);
        }
    }

    public static void SetMusic(MusicClipName clipName)
    {
        AudioSource audioSource = self.GetComponent<AudioSource>();
        audioSource.clip = self.GetComponent<MusicManager>().musicClips[(int)clipName];
        audioSource.loop = clipName != MusicClipName.BossBattleOpening;
        audioSource.Play();
    }
}
