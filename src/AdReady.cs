using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdReady : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the button while a rewarded video is ready; once hidden, it is never made
		// non-interactable again.
		if (Advertisement.IsReady("rewardedVideo")){
			GetComponent<Button>().interactable = true;
			GetComponent<Image>().enabled = true;
		}
		else {
			GetComponent<Image>().enabled = false;
		}
	}
}
