/*
 * Rotates this object each frame by (x, y, z) times speed degrees per second, by default 50 around
 * Y.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {
    
    public float x;
    public float z;
	public float speed = 50f;
    public float y = 1f;

     void LateUpdate ()
    {
        Vector3 rot = new Vector3(x, y, z);
        transform.Rotate(rot * speed * Time.deltaTime);
	}
}
