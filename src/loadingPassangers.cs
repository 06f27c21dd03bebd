/*
 * Plays a five-second passenger-loading view: Start hides the main camera and five tagged UI
 * objects, then viewHider shows them again and destroys this object, so the view runs once.
 */
using UnityEngine;


public class loadingPassangers : MonoBehaviour {

    public GameObject mainCam;
    public GameObject[] men;
    public GameObject[] hideUIComponents;
    void Start()
    {
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        mainCam.SetActive(false);
        // hideUIComponents needs at least five slots or these writes throw; every slot is toggled,
        // so extra slots must be filled too.
        hideUIComponents[0] = GameObject.FindGameObjectWithTag("downBar");
        hideUIComponents[1] = GameObject.FindGameObjectWithTag("timer");
        hideUIComponents[2] = GameObject.FindGameObjectWithTag("pauseBtn");
        hideUIComponents[3] = GameObject.FindGameObjectWithTag("slider");
        hideUIComponents[4] = GameObject.FindGameObjectWithTag("leftBar");

        for (int i = 0; i < hideUIComponents.Length; i++)
        {
            hideUIComponents[i].SetActive(false);
        }

        Invoke("viewHider", 5f);


    }


    
    void Update()
    {

    }


    void viewHider()
    {
        mainCam.SetActive(true);
        for (int i = 0; i < hideUIComponents.Length; i++)
        {
            hideUIComponents[i].SetActive(true);
        }
        Destroy(gameObject);
    }
}
