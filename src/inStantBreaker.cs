/*
 * Lets UI or other callers set or clear the InStantBreak flag on the trainManagaer found at Start.
 */
using UnityEngine;


public class inStantBreaker : MonoBehaviour {

    public trainManagaer mTrainManager;
    bool breakk;
	void Start () {
        mTrainManager = FindObjectOfType<trainManagaer>();
	}
	
    public void instantB()
    {
        mTrainManager.InStantBreak = true;

    }

    public void intantBreset()
    {
        mTrainManager.InStantBreak=false;
    }
}
