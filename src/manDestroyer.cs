/*
 * Destroys any object tagged "man" that enters this object's trigger.
 */
using UnityEngine;


public class manDestroyer : MonoBehaviour {


	
	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "man")
        {
            Destroy(col.gameObject);
        }
    }
}
