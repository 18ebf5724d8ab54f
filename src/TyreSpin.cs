/*
 * Spins this object every frame by (x, y, z) times speed degrees per second; for example, y = 1
 * and speed 50 turn it 50 degrees a second around Y.
 */
using UnityEngine;
using UnityEngine.UI;

public class TyreSpin: MonoBehaviour
{
	public float x;
	public float y;
	public float z;
	public float speed = 50f;
    [HideInInspector]
    public float angle = 90;

	// Use this for initialization
	void Start ()
    {
		Vector3 start = new Vector3 (0,0,0);
		transform.Rotate(start);
	}
	

	void LateUpdate ()
    {
        Vector3 rot = new Vector3(x, y, z);
        transform.Rotate(rot * speed * Time.deltaTime);
	}
}
