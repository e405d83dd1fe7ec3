using UnityEngine;

//Plays clip index: 0 deal, 1 card played, 3 trick won, 4 trick lost, 5 you win, 6 you lose,
//7 perfect play, 8 your turn
public class SoundManager : MonoBehaviour
{
    [SerializeField] AudioClip[] clips;

    public void Play(int index)
    {
        GetComponent<AudioSource>().PlayOneShot(clips[index]);
    }
}
