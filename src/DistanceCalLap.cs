/*
 * Adds up the straight-line lengths between successive child transforms of `pathObject` into
 * `dist`. As the car comes within `distFromPath` of the current point, it subtracts the next
 * segment and moves on, so `dist` shrinks to the distance left. `OnGUI` shows it in kilometres.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DistanceCalLap : MonoBehaviour {

	public GameObject pathObject;
	public Transform[] path;
	
	public float tempdist;
	public float dist;
	public int i;
	public float maindis;
	public int currentpath;
	public float distFromPath=40f;
	public float totaldistance;
	
	public Text Distance;
	public int x;
	public float temp;
	
	void Start () {
		this.dists1 ();
	}
	
	void Update () {
		this.distanceCalc ();
	}
	
	public void dists1(){
		this.path = this.pathObject.GetComponentsInChildren<Transform>();
		i = 0;
		// Runs up to i == Length. Only indices below Length-1 add a segment, and `tempdist` is
		// reset, so the extra passes add nothing.
		while (i <= path.Length) {
			if (i < path.Length - 1) {
				this.tempdist = Vector3.Distance (path [i].position, path [i + 1].position);
			} 
			this.dist = this.dist + this.tempdist;
			this.tempdist = 0;
			i++;
		}
		// Stored as three times the summed path length.
		this.totaldistance = this.dist * 3;
	}

	
	void OnGUI(){
		// For example, 2340 metres gives 2.34, shown as "2.3Km". Once `dist` reaches zero the
		// label is disabled.
		this.temp = this.dist / 1000;
		if (temp > 0) {
			
			this.Distance.text = Math.Round (this.temp, 1).ToString () + "Km";
			
		} else {
			this.Distance.enabled = false;
		}
	}
	
	void distanceCalc(){
		
		this.path = this.pathObject.GetComponentsInChildren<Transform> ();
		
		// Uses the car's own height, so only horizontal offset to the path point counts.
		Vector3 midpoint = transform.InverseTransformPoint (new Vector3 (path [this.currentpath].position.x, transform.position.y, path [this.currentpath].position.z));
		if (midpoint.magnitude <= this.distFromPath) {
			if (this.currentpath < path.Length - 1) {
				this.dist = this.dist - Vector3.Distance (path [this.currentpath + 1].position, path [this.currentpath].transform.position);
				this.x = this.x + 1;
			}
			else{
				currentpath = this.path.Length-1;
			}
			if (this.currentpath < path.Length-1) {
				this.currentpath = this.currentpath + 1;
			} 
		}
	}
}
