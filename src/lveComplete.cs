using UnityEngine;


public class lveComplete : MonoBehaviour {

    GameManager mGameManager;

    public GameObject passangerView;
    GameObject clone;

    bool onlyOne;
    void Start()
    {


        mGameManager = FindObjectOfType<GameManager>();
    }
    /// <summary>
    /// Completes the level once the player's train sits in this trigger below 0.1 velocityy. It
    /// spawns the passenger view and calls GameManager.levelComplete three seconds later.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {

            Debug.Log("stay");
            if (col.gameObject.transform.parent.GetComponent<trainManagaer>().velocityy < 0.1f && !onlyOne)
            {
                clone = Instantiate(passangerView, passangerView.transform.position, passangerView.transform.rotation);
                // Stops later OnTriggerStay frames from spawning more clones or scheduling extra
                // completions.
                onlyOne = true;
                Invoke("leveComplete", 3f);
                
            }
        }
    }

    void leveComplete()
    {
        mGameManager.levelComplete();
    }
}
