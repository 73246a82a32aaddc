/*
 * Starts loading the level for whichever scroll-view screen is showing, but only while `locks` is
 * true. trackMenu.Update rewrites `locks` every frame by comparing the screen number with the
 * unlocked count. When a load starts, the loading object is shown and the chosen screen and
 * unlocked count are saved to PlayerPrefs.
 */
using UnityEngine;


public class btnclick: MonoBehaviour 
{
	public trackMenu tM;
	public ScrollViewScript sW;
	public GameObject loading;
	/// <summary>
	/// True means the current screen is playable; trackMenu overwrites it each frame, so this
	/// default only holds before that first Update.
	/// </summary>
	public bool locks = true;

	void Start()
	{
		// The loading object stays hidden until iaction starts a load.
		loading.SetActive(false);
	}
	
	/// <summary>
	/// Screen number N maps to the scene named "LevelN"; for example, screen 3 loads "Level3" and
	/// stores selLevel 3. Any number outside 1 to 10 matches no branch, so nothing is loaded or
	/// saved.
	/// </summary>
	public void iaction()
	{
		if(locks)
		{
			if(sW.currentScreenNum == 1)
			{
				// LoadLevelAsync returns at once, so the loading object is shown and the
				// PlayerPrefs writes run in this same frame while the scene streams in.
				Application.LoadLevelAsync("Level1");
				loading.SetActive(true);
				print("unlocked:" +tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
				// trackMenu.Start reads "Unlocked" back, so this keeps the unlock count across
				// scenes.
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
			}
			else if(sW.currentScreenNum == 2)
			{
				Application.LoadLevelAsync("Level2");
				loading.SetActive(true);
				print("unlocked:" +tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
			}
			else if(sW.currentScreenNum == 3)
			{
				Application.LoadLevelAsync("Level3");
				loading.SetActive(true);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
			}
			else if(sW.currentScreenNum == 4)
			{
				Application.LoadLevelAsync("Level4");
				loading.SetActive(true);
				// From here on the two SetInt calls swap order, which changes nothing because they
				// write separate keys.
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
			}
			else if(sW.currentScreenNum == 5)
			{
				Application.LoadLevelAsync("Level5");
				loading.SetActive(true);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
			}
			else if(sW.currentScreenNum == 6)
			{
				Application.LoadLevelAsync("Level6");
				loading.SetActive(true);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
			}
			else if(sW.currentScreenNum == 7)
			{
				Application.LoadLevelAsync("Level7");
				loading.SetActive(true);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
			}
			else if(sW.currentScreenNum == 8)
			{
				Application.LoadLevelAsync("Level8");
				loading.SetActive(true);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
			}
			else if(sW.currentScreenNum == 9)
			{
				Application.LoadLevelAsync("Level9");
				loading.SetActive(true);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
			}
			else if(sW.currentScreenNum == 10)
			{
				Application.LoadLevelAsync("Level10");
				loading.SetActive(true);
				PlayerPrefs.SetInt("Unlocked", tM.unlockedLevels);
				PlayerPrefs.SetInt("selLevel", sW.currentScreenNum);
			}
		}
	}
}
