/*
 * Cycles the follower's camera tag, clearing its cached camera so the next LateUpdate finds the
 * newly tagged one.
 */
using UnityEngine;
using UnityEngine.UI;

public class cameraSwitcher : MonoBehaviour {

	public string[] tagNames;
	public int camIndex;
	public CameraPositionFinder mCamPFinder;

	// Use this for initialization
	void Start ()
    {

		mCamPFinder = FindObjectOfType<CameraPositionFinder>();

		camIndex = 0;

	}
	// Update is called once per frame
	void Update ()
    {
	}

	public void switchCam()
	{
		
		mCamPFinder.cam = null;

		// Resets after 2, so indices 0, 1, 2 repeat.
		if (camIndex > 2)
		{
         			camIndex = 0;			
		}

		
		mCamPFinder.CameraTagName = tagNames[camIndex];
		camIndex++;
	}
}
