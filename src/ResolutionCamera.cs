using UnityEngine;

public class ResolutionCamera : MonoBehaviour
{
    float asp;
    // Start is called before the first frame update
    void Start()
    {
        asp = Camera.main.aspect;
        asp = Mathf.Round(asp*100)/100;
        // Keeps visible width near 35.2 units: 16:9 rounds to 1.78, giving size ≈ 9.89.
        Camera.main.orthographicSize = 17.6f/asp;
    }
}
