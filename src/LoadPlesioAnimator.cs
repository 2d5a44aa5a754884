/*
 * Selects the animator controllers for plesio and plesioHead from the saved Level at scene start,
 * keeping body and head on the same array index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadPlesioAnimator : MonoBehaviour {

    public GameObject plesio;
    public GameObject plesioHead;
    public RuntimeAnimatorController[] bodyAnimators;
    public RuntimeAnimatorController[] headAnimators;
    // Use this for initialization
    void Start () {
        // Level is read from PlayerPrefs rather than the scene index, so a missing key reads as 0
        // and takes the default branch.
        int currentScene = PlayerPrefs.GetInt("Level");
        // Levels 3, 13 and 23 use index 0, levels 8 and 18 use index 1, and every other level uses
        // the default index 0, so each array needs two entries.
        switch (currentScene)
        {
            case 3:
                plesio.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[0];
                plesioHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[0];
                break;
            case 8:
                plesio.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[1];
                plesioHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[1];
                break;
            case 13:
                plesio.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[0];
                plesioHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[0];
                break;
            case 18:
                plesio.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[1];
                plesioHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[1];
                break;
            case 23:
                plesio.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[0];
                plesioHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[0];
                break;
            default:
                // The default repeats index 0, so unlisted levels look the same as level 3.
                plesio.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[0];
                plesioHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[0];
                break;
        }
        
    }
}
