/*
 * Reads the unlocked count from PlayerPrefs, hides the lock overlays below that count and shows
 * the rest. Each frame it then tells btnclick whether the current screen may be loaded.
 */
using UnityEngine;

public class trackMenu : MonoBehaviour {
	public ScrollViewScript sV;
	public GameObject[] locks;
	public int temp;
	public btnclick bC;
	public int unlockedLevels = 2;
	// Use this for initialization
	void Start () {
		unlockedLevels = PlayerPrefs.GetInt("Unlocked");
		// A missing key reads as 0, so a fresh save starts with two levels unlocked.
		if(unlockedLevels == 0)
		{
			unlockedLevels = 2;
			for(int i = 0; i< unlockedLevels;i++)
			{
				locks[i].SetActive(false);
			}

			for(int i = unlockedLevels; i< locks.Length;i++)
			{
				locks[i].SetActive(true);
			}
		}
		else
		{
			for(int i = 0; i< unlockedLevels;i++)
			{
				locks[i].SetActive(false);
			}
			
			for(int i = unlockedLevels; i< locks.Length;i++)
			{
				locks[i].SetActive(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// With unlockedLevels at 2, screens 1 and 2 keep locks true and screen 3 sets it false.
		if(sV.currentScreenNum > unlockedLevels)
		{
			bC.locks = false;
		}
		else
		{
			bC.locks = true;
		}
	}
}
