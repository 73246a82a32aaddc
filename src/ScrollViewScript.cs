using UnityEngine;

/// <summary>
/// The track scroll view; screens count from 1.
/// </summary>
public class ScrollViewScript : MonoBehaviour {
	public int currentScreenNum = 1;
}
