using UnityEngine;

/// <summary>
/// Plays the game's sounds; clip n is Resources/Audio/n.
/// </summary>
public class AudioManager : MonoBehaviourSingleton<AudioManager>
{
    public void PlayAudio(int clip, Vector3 position, float volume)
    {
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Audio/" + clip), position, volume);
    }
}
