using UnityEngine;

/// <summary>
/// Plays the last-board music and the winner's fanfare on this object's AudioSource.
/// </summary>
public class MusicScript : MonoBehaviour
{
    public AudioClip lastBoardMusic;
    public AudioClip winnerMusic;

    public void LastBoard()
    {
        GetComponent<AudioSource>().clip = lastBoardMusic;
        GetComponent<AudioSource>().Play();
    }

    public void Winner()
    {
        GetComponent<AudioSource>().clip = winnerMusic;
        GetComponent<AudioSource>().Play();
    }
}
