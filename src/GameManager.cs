/*
 * Shows the failed or complete panel when asked; completing also raises
 * PlayerPositionManager.currentLevel by one for the next level.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public GameObject levelFailedPanel;
    public GameObject levelCompletePanel;

    public void levelFailed()
    {
        levelFailedPanel.SetActive(true);
    }

    public void levelComplete()
    {
        levelCompletePanel.SetActive(true);
        PlayerPositionManager.currentLevel++;
    }
}
