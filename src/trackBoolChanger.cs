/*
 * Declares a MonoBehaviour whose Start and Update callbacks contain no code.
 */
using UnityEngine;

public class trackBoolChanger : MonoBehaviour {
    void Start() {

    }

    void Update() {
        
    }
}
