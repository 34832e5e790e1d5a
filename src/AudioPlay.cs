using UnityEngine;

/// <summary>
/// Script plays audio on collision, and on trigger when isPasser is true
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioPlay : MonoBehaviour
{
    /// <summary>
    /// Audio source
    /// </summary>
    private AudioSource audioSource;
    /// <summary>
    /// Is passer
    /// </summary>
    public bool isPasser;

    /// <summary>
    /// initialising audio source
    /// </summary>
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// if collies stops the previous audio source and plays again
    /// </summary>
    /// <param name="other">Other.</param>
    public void OnCollisionEnter2D(Collision2D other)
    {
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        audioSource.Play();
    }

    /// <summary>
    /// if trigger stops the previous audio source and plays again
    /// </summary>
    /// <param name="other">Other.</param>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (isPasser)
        {
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }

            audioSource.Play();
        }
    }
}
