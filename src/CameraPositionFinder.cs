/*
 * Makes this object follow a tagged camera's position and rotation every LateUpdate.
 */
using UnityEngine;

public class CameraPositionFinder : MonoBehaviour 
{
	public string CameraTagName;
	public GameObject cam;
	// Use this for initialization
	void Start () 
	{

	}

	void LateUpdate()
	{
		// A null cam triggers a fresh lookup by tag.
		if(!cam)
		{	
			cam = GameObject.FindGameObjectWithTag(CameraTagName);
		}

		transform.position = cam.transform.position;
		transform.rotation = cam.transform.rotation;

	}
}
