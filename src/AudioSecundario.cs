/*
 * Plays the first clip in Sonidos on this object's AudioSource when PlayAla is called.
 */
using UnityEngine;

public class AudioSecundario : MonoBehaviour {

    AudioSource audio;
    public AudioClip[] Sonidos = new AudioClip[1];

    public void PlayAla() {
        audio = GetComponent<AudioSource>();
        audio.clip = Sonidos[0];
        audio.Play();
    }
}
