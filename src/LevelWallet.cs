using UnityEngine;

/// <summary>
/// The garage's wallet state: the shown car's price and the flags and views the menu switches.
/// </summary>
public class LevelWallet : MonoBehaviour {
	public bool check;
	public bool flag;
	public int price;
	public GameObject orthocam;
	public GameObject other;
	public GameObject Levelplay;
}
