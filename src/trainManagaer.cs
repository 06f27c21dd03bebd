using UnityEngine;
using FluffyUnderware.Curvy.Controllers;

/// <summary>
/// Sits on the train's root; its Player-tagged child carries the SplineController.
/// </summary>
public class trainManagaer : MonoBehaviour {

    public SplineController mSplineController;
    public float speed;
    public float velocityy;
    public bool stop;
    public bool InStantBreak;

    void FixedUpdate () {
        // speed is what the driver has set; the train stands while stopped or braked.
        velocityy = stop || InStantBreak ? 0 : speed;
        mSplineController.Speed = velocityy;
    }
}
