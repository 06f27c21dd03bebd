using UnityEngine;

public class inWhichLevelYOUwantHide : MonoBehaviour {


    public int levelNumber;

    void Start () {

        // Checked only at Start, so later level changes have no effect.
        if (PlayerPositionManager.currentLevel == levelNumber)
            gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
