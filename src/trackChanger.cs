/*
 * Shows a track-change button while the player is within 25 units of this object, and displays the
 * current distance. Once the button's boolSetter has run, a player entering this object's trigger
 * has its SplineController moved onto mCurvySpline2.
 */
using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy;

public class trackChanger : MonoBehaviour {

    public CurvySpline mCurvySpline1;
    public CurvySpline mCurvySpline2;
    public bool change;
    public GameObject Player;
    public GameObject trackChangeBtn;
    public Text trackChangeDestance;

    // Start is called before the first frame update
    void Start() {
        change = false;
    }

    void FixedUpdate() {
        // Until a Player-tagged object is found, this step only searches for one.
        if (!Player) {
            Player = GameObject.FindGameObjectWithTag("Player");
        } else {
            if (Vector3.Distance(transform.position, Player.transform.position) < 25f) {
                trackChangeBtn.SetActive(true);
            } else {
                trackChangeBtn.SetActive(false);
                // Undoes the zero scale set by boolSetter, so the button is full size again when
                // the player next comes near.
                trackChangeBtn.transform.localScale = new Vector3(1, 1, 1);
            }
            trackChangeDestance.text = Vector3.Distance(transform.position, Player.transform.position).ToString();
        }
    }

    private void OnTriggerEnter(Collider col) {
        Debug.Log("triger");
        // Requires the change flag that only boolSetter sets.
        if (col.gameObject.tag == "Player" && change) {
            col.gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Spline = mCurvySpline2;
        }
    }

    public void boolSetter() {
        change = true;
        trackChangeBtn.transform.localScale = new Vector3(0, 0, 0);
    }

}
