/*
 * Blinks two lights by flipping Number between 1 and 2 every 0.2 seconds: state 1 sets both
 * intensities to 0, state 2 sets both to 1.5.
 */
using UnityEngine;
using System.Collections;

public class LightsOn : MonoBehaviour {

    public GameObject light1;
    public GameObject light2;

    public float Number = 1;
	// Use this for initialization
	void Start ()
    {
        Number = 1;

        light1.GetComponent<Light>().intensity = 0;
        light2.GetComponent<Light>().intensity = 0;
    }
	
	// Update is called once per frame
	void Update () {
        if (Number == 1)
        {
            light1.GetComponent<Light>().intensity = 0;
            light2.GetComponent<Light>().intensity = 0;
            // Update runs every frame while Number stays 1, so one waitforon coroutine starts on
            // each such frame; the first to finish flips the state.
            StartCoroutine(waitforon());
        }

        if (Number == 2)
        {
            light1.GetComponent<Light>().intensity = 1.5f;
            light2.GetComponent<Light>().intensity = 1.5f;
            StartCoroutine(waitforoff());
        }
    }

    IEnumerator waitforon()
    {
        yield return new WaitForSeconds(0.2f);
        Number = 2;
    }

    IEnumerator waitforoff()
    {
        yield return new WaitForSeconds(0.2f);
        Number = 1;
    }
}
