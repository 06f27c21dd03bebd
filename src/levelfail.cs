/*
 * Fails the level when the player touches this object by trigger or collision: it stops the
 * player's parent train, shows this object's first child, and calls GameManager.levelFailed three
 * seconds later.
 */
using UnityEngine;

public class levelfail : MonoBehaviour
{

    public GameManager mGameManager;
	// Use this for initialization
	void Start () {

        mGameManager = FindObjectOfType<GameManager>();
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // The player object needs a parent with trainManagaer, or this line throws.
            col.gameObject.transform.parent.GetComponent<trainManagaer>().stop = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("levelFaile", 3f);
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.tag == "Player")
        {
            col.gameObject.transform.parent.GetComponent<trainManagaer>().stop = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("levelFaile", 3f);
        }
    }

    void levelFaile()
    {
        mGameManager.levelFailed();
    }
}
