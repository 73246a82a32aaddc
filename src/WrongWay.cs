/*
 * Each frame, it reads the path's child Transforms as waypoints. It moves to the next one when
 * within distFromPath on the horizontal plane, and shows the wrongways image whenever the target
 * waypoint is not ahead of this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class WrongWay : MonoBehaviour {
	public GameObject path;
	public float distFromPath = 40f;
	public Transform[] waypoint;
	public int currentWaypoint;
	public Image wrongways;
	public RCCCarControllerV2 ccv2;
	public Vector3 dir;
	public float direction;

	// Use this for initialization
	void Start () {
		wrongways.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		patrol ();
	}
	private void patrol(){
		waypoint= path.GetComponentsInChildren<Transform> ();
		Vector3 distance = transform.InverseTransformPoint (new Vector3(waypoint [currentWaypoint].position.x, transform.position.y, waypoint [currentWaypoint].position.z));
		if (distance.magnitude <= distFromPath) {
			// GetComponentsInChildren also returns the path's own Transform at index 0. From the
			// last index, the counter resets to 0 and then increments to 1, so the loop continues
			// with the first child.
			if (currentWaypoint >= waypoint.Length-1) {
				currentWaypoint = 0;
			}
			currentWaypoint++;
		}
		dir =(waypoint [currentWaypoint].transform.position - transform.position).normalized;
		direction = Vector3.Dot (dir, transform.forward);
		if (direction > 0) {
			
			wrongways.enabled = false;
		} else {
			wrongways.enabled = true;

		}

	}
}
