/*
 * Steers the object forward through the children of wayPoints: each tagged trigger it touches is
 * hidden and it turns to the next child, wrapping to the first and reactivating all waypoints two
 * seconds later.
 */
using UnityEngine;

public class Fishes : MonoBehaviour {

    public Transform wayPoints;
    private int i;
    float speed = 0.6f;
    // Start is called before the first frame update
    void Start () {
        transform.LookAt (wayPoints.GetChild (i));
    }

    // Update is called once per frame
    void Update () {
        transform.Translate (Vector3.forward * speed * Time.deltaTime, Space.Self);
    }

    private void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag == "Fishes WayPoints")
        {
            col.gameObject.SetActive (false);
            // With three children, indices 0 and 1 advance; touching index 2 wraps to 0.
            if (i < wayPoints.childCount - 1) {
                i++;
            } else {
                wayPoints.GetChild (0).gameObject.SetActive (true);
                Invoke ("ActiveAllWayPoints", 2);
                i = 0;
            }
            transform.LookAt (wayPoints.GetChild (i));
        }
    }

    void ActiveAllWayPoints () {
            // Enumerating a Transform yields its direct children.
            foreach (Transform child in wayPoints.GetComponentInChildren<Transform>()) {
                child.gameObject.SetActive (true);
            }
    }

}
