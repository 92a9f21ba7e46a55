public static class Globals
{
	public enum ControlMode
	{
		TILT,
		BUTTONS
	}

	// One entry per level: the track it is played on, where it starts, and the times for one, two and three stars.
	public static LevelToggleTrigger[] levelToggleTriggers = new LevelToggleTrigger[]
	{
		new LevelToggleTrigger { trackNo = 1, spawnPoint = 0, timeTo1Stars = 60f, timeTo2Stars = 45f, timeTo3Stars = 35f },
		new LevelToggleTrigger { trackNo = 1, spawnPoint = 1, timeTo1Stars = 65f, timeTo2Stars = 49f, timeTo3Stars = 38f },
		new LevelToggleTrigger { trackNo = 1, spawnPoint = 2, timeTo1Stars = 70f, timeTo2Stars = 53f, timeTo3Stars = 41f },
		new LevelToggleTrigger { trackNo = 2, spawnPoint = 0, timeTo1Stars = 75f, timeTo2Stars = 57f, timeTo3Stars = 44f },
		new LevelToggleTrigger { trackNo = 2, spawnPoint = 1, timeTo1Stars = 80f, timeTo2Stars = 61f, timeTo3Stars = 47f },
		new LevelToggleTrigger { trackNo = 2, spawnPoint = 2, timeTo1Stars = 85f, timeTo2Stars = 65f, timeTo3Stars = 50f },
		new LevelToggleTrigger { trackNo = 3, spawnPoint = 0, timeTo1Stars = 90f, timeTo2Stars = 69f, timeTo3Stars = 53f },
		new LevelToggleTrigger { trackNo = 3, spawnPoint = 1, timeTo1Stars = 95f, timeTo2Stars = 73f, timeTo3Stars = 56f },
		new LevelToggleTrigger { trackNo = 3, spawnPoint = 2, timeTo1Stars = 100f, timeTo2Stars = 77f, timeTo3Stars = 59f },
		new LevelToggleTrigger { trackNo = 4, spawnPoint = 0, timeTo1Stars = 105f, timeTo2Stars = 81f, timeTo3Stars = 62f },
		new LevelToggleTrigger { trackNo = 4, spawnPoint = 1, timeTo1Stars = 110f, timeTo2Stars = 85f, timeTo3Stars = 65f },
		new LevelToggleTrigger { trackNo = 4, spawnPoint = 2, timeTo1Stars = 115f, timeTo2Stars = 89f, timeTo3Stars = 68f },
		new LevelToggleTrigger { trackNo = 5, spawnPoint = 0, timeTo1Stars = 120f, timeTo2Stars = 93f, timeTo3Stars = 71f },
		new LevelToggleTrigger { trackNo = 5, spawnPoint = 1, timeTo1Stars = 125f, timeTo2Stars = 97f, timeTo3Stars = 74f },
		new LevelToggleTrigger { trackNo = 5, spawnPoint = 2, timeTo1Stars = 130f, timeTo2Stars = 101f, timeTo3Stars = 77f },
		new LevelToggleTrigger { trackNo = 6, spawnPoint = 0, timeTo1Stars = 135f, timeTo2Stars = 105f, timeTo3Stars = 80f },
		new LevelToggleTrigger { trackNo = 6, spawnPoint = 1, timeTo1Stars = 140f, timeTo2Stars = 109f, timeTo3Stars = 83f },
		new LevelToggleTrigger { trackNo = 6, spawnPoint = 2, timeTo1Stars = 145f, timeTo2Stars = 113f, timeTo3Stars = 86f },
		new LevelToggleTrigger { trackNo = 7, spawnPoint = 0, timeTo1Stars = 150f, timeTo2Stars = 117f, timeTo3Stars = 89f },
		new LevelToggleTrigger { trackNo = 7, spawnPoint = 1, timeTo1Stars = 155f, timeTo2Stars = 121f, timeTo3Stars = 92f },
		new LevelToggleTrigger { trackNo = 7, spawnPoint = 2, timeTo1Stars = 160f, timeTo2Stars = 125f, timeTo3Stars = 95f }
	};

	public static int[] levelStars = new int[levelToggleTriggers.Length];

	public static float[] levelBestTimes = new float[levelToggleTriggers.Length];

	public static int selectedLevelIndex;

	public static int selectedLevel;

	public static int selectedSpawnPoint;

	public static float timeTo1Stars;

	public static float timeTo2Stars;

	public static float timeTo3Stars;

	public static string sceneToLoad;

	public static int totalCoins;

	public static int coinMultiplier = 1;

	public static int inGameAdCounter;

	public static bool hasNotch;

	public static string leaderBoardID_Android = "LEADERBOARD_ID_PLACEHOLDER";

	public static int selectedCar;

	public static bool[] availableCars = new bool[3];

	public static float sensitivity;

	public static ControlMode controlMode;

	public static bool hasRemoveAds;

	public static bool appRated;
}

[System.Serializable]
public class LevelToggleTrigger
{
	public int trackNo;
	public int spawnPoint;
	public float timeTo1Stars;
	public float timeTo2Stars;
	public float timeTo3Stars;
}
