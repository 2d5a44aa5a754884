/*
 * Rocks an object about z, easing toward +20 or -20 degrees each frame and switching direction
 * before it reaches either limit.
 */
using UnityEngine;

public class ShakeButtonUID : MonoBehaviour {

    public bool dir;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (!dir)
        {
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(0,0,20)), 3 * Time.deltaTime);
            // eulerAngles.z is reported from 0 to 360. Swinging toward +20, the direction flips
            // once z is anywhere from 13 to 50.
            if(Mathf.Abs(this.transform.rotation.eulerAngles.z - 15) <= 2 || (this.transform.rotation.eulerAngles.z > 15 && this.transform.rotation.eulerAngles.z < 50))
            {
                dir = true;
            }
        }else
        if (dir)
        {
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(0, 0, -20)), 3 * Time.deltaTime);
            // Swinging toward -20 (340 as read), the direction flips between 300 and 347, which is
            // about -15 wrapped.
            if (Mathf.Abs(this.transform.rotation.eulerAngles.z - 345) <= 2 || (this.transform.rotation.eulerAngles.z > 300 && this.transform.rotation.eulerAngles.z < 345))
            {
                dir = false;
            }
        }
    }
}
