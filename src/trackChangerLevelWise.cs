/*
 * Picks, from the static PlayerPositionManager.currentLevel, which trackChanger this level's
 * change call drives, and destroys the others. On several levels it also deactivates its own
 * object. At level 2 mTrackChanger keeps its inspector value. change arms the chosen trackChanger
 * and resets InitialPosition on every CurvyController found in the scene.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class trackChangerLevelWise : MonoBehaviour {
    public trackChanger mTrackChanger;

    public trackChanger level2;
    public trackChanger level4;
    public trackChanger level5;
    public trackChanger level6;
    public CurvyController[] mCurvyController;

    // Start is called before the first frame update
    void Start() {
        // Level 0 assigns no trackChanger and hides this object.
        if (PlayerPositionManager.currentLevel == 0) {
            Destroy(level2);
            Destroy(level4);
            Destroy(level5);
            Destroy(level6);
            this.gameObject.SetActive(false);
        } else if (PlayerPositionManager.currentLevel == 1) {
            mTrackChanger = level2;
            // This branch destroys the whole level4 GameObject, while the other branches destroy
            // only trackChanger components.
            Destroy(level4.gameObject);
        } else if (PlayerPositionManager.currentLevel == 2) {

        } else if (PlayerPositionManager.currentLevel == 3) {
            mTrackChanger = level4;
            Destroy(level2);
            Destroy(level6);
            Destroy(level5);
        } else if (PlayerPositionManager.currentLevel == 4) {
            mTrackChanger = level5;
            Destroy(level2);
            Destroy(level4);
        } else if (PlayerPositionManager.currentLevel == 5) {
            // Levels 5 to 8 run identical steps: level6 is chosen and this object is deactivated.
            mTrackChanger = level6;
            Destroy(level2);
            Destroy(level4);
            Destroy(level5);
            this.gameObject.SetActive(false);
        } else if (PlayerPositionManager.currentLevel == 6) {
            mTrackChanger = level6;
            Destroy(level2);
            Destroy(level4);
            Destroy(level5);
            this.gameObject.SetActive(false);
        } else if (PlayerPositionManager.currentLevel == 7) {
            mTrackChanger = level6;
            Destroy(level2);
            Destroy(level4);
            Destroy(level5);
            this.gameObject.SetActive(false);
        } else if (PlayerPositionManager.currentLevel == 8) {
            mTrackChanger = level6;
            Destroy(level2);
            Destroy(level4);
            Destroy(level5);
            this.gameObject.SetActive(false);
        } else if (PlayerPositionManager.currentLevel == 9) {
            // Level 9 only hides this object, and levels outside 0 to 9 leave everything
            // unchanged.
            this.gameObject.SetActive(false);
        }
    }

    public void change() {
        mTrackChanger.boolSetter();
        // Fills the array again on every call, replacing whatever the inspector assigned.
        mCurvyController = FindObjectsOfType<CurvyController>();
        for (int i = 0; i < mCurvyController.Length; i++) {
            mCurvyController[i].InitialPosition = 0;
        }

    }

    void Update() {

    }
}
