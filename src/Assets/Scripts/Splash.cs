using UnityEngine;
using UnityEngine.SceneManagement;

// The first scene's script: loads the saved game and goes to the selected level's track through the loader.
public class Splash : MonoBehaviour
{
	private void Start()
	{
		SaveManager.LoadSettings();
		SaveManager.LoadCoins();
		SaveManager.LoadCars();
		SaveManager.LoadSelectedCar();
		SaveManager.LoadLevelStars();
		LevelToggleTrigger level = Globals.levelToggleTriggers[Globals.selectedLevelIndex];
		Globals.selectedLevel = level.trackNo;
		Globals.selectedSpawnPoint = level.spawnPoint;
		Globals.timeTo1Stars = level.timeTo1Stars;
		Globals.timeTo2Stars = level.timeTo2Stars;
		Globals.timeTo3Stars = level.timeTo3Stars;
		Globals.sceneToLoad = "track" + Globals.selectedLevel.ToString();
		SceneManager.LoadScene("loader");
	}
}
