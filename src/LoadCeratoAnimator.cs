/*
 * Picks the body and head animator controllers for cerato and ceratoHead from the saved Level when
 * the scene starts, using the same index for both arrays so body and head stay matched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadCeratoAnimator : MonoBehaviour {
    public GameObject cerato;
    public GameObject ceratoHead;
    public RuntimeAnimatorController[] bodyAnimators;
    public RuntimeAnimatorController[] headAnimators;
	// Use this for initialization
	void Start () {
        // Level comes from PlayerPrefs rather than the scene's build index; a missing key reads as
        // 0 and takes the default branch.
        int currentScene = PlayerPrefs.GetInt("Level");

        // Levels 5 and 25 use index 0, levels 10 and 20 index 1, and level 15 index 2; any other
        // level falls to the default, index 0, so both arrays need at least three entries for
        // level 15.
        switch (currentScene){
            case 5:
                cerato.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[0];
                ceratoHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[0];
                break;
            case 10:
                cerato.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[1];
                ceratoHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[1];
                break;
            case 15:
                cerato.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[2];
                ceratoHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[2];
                break;
            case 20:
                cerato.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[1];
                ceratoHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[1];
                break;
            case 25:
                cerato.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[0];
                ceratoHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[0];
                break;
            default:
                cerato.GetComponent<Animator>().runtimeAnimatorController = bodyAnimators[0];
                ceratoHead.GetComponent<Animator>().runtimeAnimatorController = headAnimators[0];
                break;
        }
    }
}
