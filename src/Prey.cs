/*
 * Moves this object forward at the Animator's "Speed" value each frame and steers it through the
 * children of wayPoints in order, turning toward the next one at each trigger hit; DeadCall hides
 * the object 1.7 seconds later.
 */
using UnityEngine;

public class Prey : MonoBehaviour {
	public Transform wayPoints;

	private Animator anim;
	private int i;

	void Start () 
	{
		anim = GetComponent<Animator>();
		transform.LookAt (wayPoints.GetChild (i));
	}

	void OnAnimatorMove ()
	{
		transform.Translate (Vector3.forward * anim.GetFloat ("Speed") * Time.deltaTime, Space.Self);
	}

	void OnTriggerEnter( Collider col)
	{
		if (col.gameObject.tag == "Way Points") {
			col.gameObject.SetActive (false);
			// After the last waypoint the index wraps to 0. The first waypoint is shown at once so
			// it can be hit again, and the rest return two seconds later.
			if (i < wayPoints.childCount - 1) {
				i++;
			} else {
				wayPoints.GetChild (0).gameObject.SetActive (true);
				Invoke ("ActiveAllWayPoints", 2f);
				i = 0;
			}
			transform.LookAt (wayPoints.GetChild (i));
		}
	}

	void ActiveAllWayPoints()
	{
		// This call returns wayPoints' own Transform, and enumerating a Transform yields its
		// direct children.
		foreach (Transform Child in wayPoints.GetComponentInChildren<Transform>()) {
			Child.gameObject.SetActive (true);
		}
	}

	void Dead ()
	{
		print ("Dead called");
		gameObject.SetActive (false);
	}

	public void DeadCall()
	{
		Invoke ("Dead", 1.7f);
		print ("DeadCall called");
	}
}
