/*
 * Makes a set of meshes blink by toggling them together every 0.2 seconds in a coroutine, until
 * StopBlinking ends it and shows them all again.
 */
using UnityEngine;
using System.Collections;

public class VehicleEffect : MonoBehaviour {

    public GameObject[] Meshes;

    /// <summary>
    /// Kept between runs, so a restarted blink may begin hidden or shown.
    /// </summary>
    bool value = false;
 
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void StartBlinking()
    {
        // Started by name so that StopCoroutine with the same name can stop it.
        StartCoroutine("BlinkMesh");
    }

    public void StopBlinking()
    {
        StopCoroutine("BlinkMesh");
        for(int i = 0; i < Meshes.Length; i ++)
        {
            Meshes[i].SetActive(true);
        }
    }

    IEnumerator BlinkMesh()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < Meshes.Length; i++)
            {
                Meshes[i].SetActive(value);
            }
            value = !value;
        }
    }
}
