using UnityEngine;

public class PlayerPositionManager : MonoBehaviour {

    // The level being played, counted from 0.
    public static int currentLevel;
}
