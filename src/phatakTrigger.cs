/*
 * On the first entry of a collider tagged Player, spawns a train at a marker and shows lights 0,
 * 1, 2 in turn on timers, then sets the animator bool false.
 */
using UnityEngine;

public class phatakTrigger : MonoBehaviour
{
    public Animator Phatak;
    public GameObject trainInstentiatePosition;
    public GameObject trainPrefab;
    public bool P_Off;
    /// <summary>
    /// Needs at least three entries.
    /// </summary>
    public GameObject[] lights;
    public float yellow;
    public float green;
    GameObject train;
    // Start is called before the first frame update
    void Start()
    {
        P_Off = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Phatak.SetBool("pathakOpen", true);
            // P_Off is never reset, so later entries only set the bool again.
            if(P_Off==false)
            {
                train = Instantiate(trainPrefab, trainInstentiatePosition.transform.position, trainInstentiatePosition.transform.rotation);
                P_Off = true;
                lights[0].SetActive(true);
                lights[1].SetActive(false);
                lights[2].SetActive(false);
                // Delays are in seconds: with yellow 2 and green 3, the bool clears 5 seconds
                // after entry.
                Invoke("junctionYellow", yellow); 
            }

        }

    }
    void junctionYellow()
    {
        lights[0].SetActive(false);
        lights[2].SetActive(false);
        lights[1].SetActive(true);
        Invoke("junctionGreen", green);
    }
    void junctionGreen()
    {
        lights[0].SetActive(false);
        lights[2].SetActive(true);
        lights[1].SetActive(false);
        Phatak.SetBool("pathakOpen", false);

    }
}
