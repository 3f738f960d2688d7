/*
 * On every "gramec" object: its children are AudioSources named by their sound. zahraj starts a
 * sound unless it already plays (loops such as a saw), zahraj_shot plays it once over whatever
 * plays, zahraj_shot_nanovo plays it once from the start again, zastav stops it and is_playing
 * tells whether it plays.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public void zahraj(string meno)
    {
        AudioSource a = zvuk(meno);
        if (!a.isPlaying)
        {
            a.Play();
        }
    }

    public void zahraj_shot(string meno)
    {
        AudioSource a = zvuk(meno);
        a.PlayOneShot(a.clip);
    }

    public void zahraj_shot_nanovo(string meno)
    {
        AudioSource a = zvuk(meno);
        a.Stop();
        a.PlayOneShot(a.clip);
    }

    public void zastav(string meno)
    {
        zvuk(meno).Stop();
    }

    public bool is_playing(string meno)
    {
        return zvuk(meno).isPlaying;
    }

    AudioSource zvuk(string meno)
    {
        return transform.Find(meno).GetComponent<AudioSource>();
    }
}
