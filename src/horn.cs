/*
 * Sounds the horn for three seconds by enabling the attached AudioSource.
 */
using UnityEngine;


public class horn : MonoBehaviour {

    public AudioSource mAudioSource;

	void Start () {
        mAudioSource = GetComponent<AudioSource>();
	}

	void Update () {
	
	}

    public void hornn()
    {
        mAudioSource.enabled = true;
        // Invoke finds hornOFf by name, so renaming it breaks the shutoff.
        Invoke("hornOFf", 3f);

    }


    void hornOFf()
    {
        mAudioSource.enabled = false;
    }
}
