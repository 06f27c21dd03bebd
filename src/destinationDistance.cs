/*
 * Each frame, writes the straight-line distance from this object to a destination object into a UI
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class destinationDistance : MonoBehaviour
{
    public GameObject destination;
    public Text destinationnDistance;
    public GameObject speedLimiterWarning;

    public float distance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // Until a destination is assigned or found by tag, the frame is skipped, so the text keeps
	    // its last value.
	    if (!destination)
	    {
	        destination = GameObject.FindGameObjectWithTag("destination");
	        if (!destination)
	        {
	            return;
	        }
	    }
        distance = Vector3.Distance(transform.position, destination.transform.position );
	    destinationnDistance.text = distance.ToString();

        
	}
}
