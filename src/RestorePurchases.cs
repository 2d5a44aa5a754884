using UnityEngine;

public class RestorePurchases : MonoBehaviour
{
    public GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
