/*
 * Pushes the attached Rigidbody every physics step with force mvector scaled by speed.
 */
using UnityEngine;

public class addforceTo : MonoBehaviour {

	public float speed;
	public Vector3 mvector;
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {

		transform.GetComponent<Rigidbody>().AddForce(mvector * speed);	
		
	}
}
