/*
 * A singleton kept across scenes that sets the screen up, collects save callbacks from other
 * components and runs them before flushing PlayerPrefs. It also switches scenes. Scenes 1 and 3,
 * when loaded through loadScene, first show a loading bar. A first-run flag in PlayerPrefs decides
 * whether the opening or the game scene loads.
 */
using UnityEngine;
using System.Collections;

public class FileManager : MonoBehaviour {
	
	
	public delegate void saveFunc();
	
	public delegate void clearFunc();
	
	public GameObject lodingBar;
	public Camera Cam_loading;
	
	

	private static FileManager instance;

	private System.Collections.ArrayList list_saveFunc = new System.Collections.ArrayList();
	
	/// <summary>
	/// Unity constructs the component, so instance holds the most recently created FileManager, and
	/// getInstance returns null until one exists.
	/// </summary>
	private FileManager()
	{
		instance = this;
	}
	
	public void addSaveFucns(saveFunc _saveFunc)
	{
		list_saveFunc.Add(_saveFunc);
	}
	
	void Update()
	{	
		if (Input.GetKeyDown(KeyCode.P))
		{	Time.timeScale += 1;
			Debug.Log(Time.timeScale);
		}

	}


	/// <summary>
	/// The first-run flag is set before the callbacks run. Callbacks run in the order they were
	/// added, and PlayerPrefs.Save then flushes all of their writes at once.
	/// </summary>
	public void save()
	{
		PlayerPrefs.SetString("isFirst","no");
		for(int i = 0; i < list_saveFunc.Count; i++)
		{
			saveFunc saveF = (saveFunc)(list_saveFunc[i]);
			saveF();
		}
		PlayerPrefs.Save();
	}
	

	public void loadOpeningScene()
	{
		if (isFirst())
		{
			loadScene(1);
		}
		else
		{loadGameScene();}
	}

	public void loadOpening2Scene()
	{
		Application.LoadLevelAsync(2);
	}
	
	public void loadGameSceneOnOpening()
	{
		Application.LoadLevelAsync(3);
	}

	public void loadMushroomScene()
	{
		Application.LoadLevelAsync(4);
	}
	public void loadending()
	{
		save();
		Application.LoadLevel(4);
	}

	public void loadGameSceneOnMushroom()
	{
		Application.LoadLevelAsync(3);
	}

	public void loadGameScene()
	{
		wispTown.isLoadedFromMushroomScene = false;
		loadScene(3);
	}
	
	private void loadScene(int level)
	{
		StartCoroutine("newGame",level);
	}
	
	IEnumerator newGame(int scene)
	{
		Cam_loading.gameObject.SetActive(true);
		lodingBar.transform.localScale = new Vector3(0f,0.8f,1);
		// The bar grows 0.5 per second from 0 until its x scale passes 0.99, about two seconds,
		// before the scene load even begins.
		while(lodingBar.transform.localScale.x <= 0.99f)
		{
			lodingBar.transform.localScale = new Vector3(lodingBar.transform.localScale.x + Time.deltaTime*0.5f,0.8f,1);
			yield return null;
		}
		
		AsyncOperation async = Application.LoadLevelAsync(scene);
		while(!async.isDone)
		{
			yield return null;
		}
		// The loading camera stays active until the async load reports done.
		Cam_loading.gameObject.SetActive(false);
	}
	
	public void saveAndExit()
	{
		save();
		Application.LoadLevel(0);
	}
	
	public void resetGame()
	{
		// These values are only written in memory here, and nothing in this method calls
		// PlayerPrefs.Save.
		PlayerPrefs.SetString("isFirst",string.Empty);

		PlayerPrefs.SetString(wisp.isFirst,string.Empty);
		PlayerPrefs.SetString(MoneyCollector.isFirst,string.Empty);
		PlayerPrefs.SetString(AmplifierOfDrillBoundary.isFirst,string.Empty);
	}
	void Awake()
	{
		// The height is 1.6 times the width; for example, a width of 1080 gives 1728.
		Screen.SetResolution(Screen.width, (int)(Screen.width * 1.6f), true);
		Screen.fullScreen = true;
		Screen.orientation = ScreenOrientation.Portrait;
		
		// Keeps the screen on.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Keeps this manager and its registered save callbacks alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	public static FileManager getInstance()
	{
		return instance;
	}
	
	
	public static bool isFirst()
	{
		
		// PlayerPrefs.GetString returns an empty string for a missing key, so a fresh install
		// counts as a first run.
		if (PlayerPrefs.GetString("isFirst")==string.Empty)
		{
			return true;
		}
		return false;
	}
}
