/*
 * Sets each listed AudioSource's volume to the float saved under playerPref, at Start and on each
 * setVolumen call.
 */
using UnityEngine;


public class ControlarVolumen : MonoBehaviour{

	public AudioSource[] audio;
	public string playerPref;

	void Start(){
		setVolumen ();
	}
	
	public void setVolumen(){
		for (int i = 0; i < audio.Length; i++) {			
			audio [i].volume = PlayerPrefs.GetFloat (playerPref);
		}	
	}
}
