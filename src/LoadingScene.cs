/*
 * Switches on the child of this object found at the given index.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
    public void LoadingSceneActivate(int son)
    {
        transform.GetChild(son).gameObject.SetActive(true);
    }
}
