/*
 * Plays the clip at index IDsound on this object's AudioSource and, when band is 1, also the first
 * child's PlayAla sound.
 */
using UnityEngine;

public class AudioShots : MonoBehaviour {

    AudioSource audio;
    public AudioClip[] Dinos = new AudioClip[16];

    public void PlayShot(int IDsound, int band) {
        audio = GetComponent<AudioSource>();
        audio.clip = Dinos[IDsound];
        audio.Play();
        if(band == 1) {
            transform.GetChild(0).GetComponent<AudioSecundario>().PlayAla();
        }
    }
}
