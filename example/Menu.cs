using UnityEngine;

/// <summary>
/// Scenes 0, 1, 2 and 4: the menu, the two opening scenes and the mushroom (ending) scene.
/// </summary>
public static class Menu
{
	public static void Build()
	{
		// FileManager and AndroidManager keep themselves across scenes; the menu makes them once.
		if (FileManager.getInstance() == null)
		{
			GameObject fm = Make.Obj("FileManager");
			FileManager fileManager = Make.Add<FileManager>(fm);
			GameObject loading = Make.Obj("Cam_loading", fm, false);
			fileManager.Cam_loading = Make.Add<Camera>(loading);
			fileManager.lodingBar = Make.Sprite(loading, "lodingBar").gameObject;
			Make.Label(loading, "label_loading", "Loading...");
		}
		if (AndroidManager.getInstance == null)
			Make.Add<AndroidManager>(Make.Obj("AndroidManager"));

		Camera guicam;
		GameObject cam = Make.Gui(out guicam);
		MainScreen main = Make.Add<MainScreen>(cam.transform.parent.gameObject);
		main.guicam = guicam;
		UIButton start = Make.Button(cam, "btn_start", "시작", main, "StartGame");
		main.btn_start = start.gameObject;
		main.label_startbtn = start.GetComponent<UILabel>();
		Make.Button(cam, "btn_reset", "초기화", main, "Open_panel_reset");
		Make.Button(cam, "btn_exit", "종료", main, "exit");
		main.panel_reset = Make.Obj("panel_reset", cam, false);
		Make.Label(main.panel_reset, "label_ask", "게임을 초기화 할까요?");
		Make.Button(main.panel_reset, "btn_yes", "예", main, "resetGame");
		Make.Button(main.panel_reset, "btn_no", "아니오", main, "close_Panel_reset");
	}
}

public static class Opening
{
	/// <summary>
	/// Scene 1 ends by loading scene 2, scene 2 by loading the game; each waits at animationStop
	/// for a tap anywhere (key Mouse0).
	/// </summary>
	public static void Build(int scene)
	{
		GameObject root = Make.Obj("Opening");
		aniScene1 ani = Make.Add<aniScene1>(root);
		Animator animator = Make.Add<Animator>(root);
		ani.au = Make.Add<AudioSource>(root);
		ani.tap = new AudioClip("tap");
		ani.g1 = new GameObject[3];
		ani.g2 = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			ani.g1[i] = Make.Obj("picture" + (i + 1), root, false);
			ani.g2[i] = Make.Obj("caption" + (i + 1), root, false);
		}
		GameObject drill = Make.Obj("drill", root);
		ani.drill = Make.Add<Animation>(drill);
		ani.drill.enabled = false;
		ani.fan = Make.Obj("fan", drill);
		Make.Add<RationObj>(ani.fan).enabled = false;
		ani.fan.GetComponent<RationObj>().zSpd = 360;
		if (scene == 1)
			animator.clip = Make.Clip(0.5f, "set", 0, 2f, "onDrill", 4f, "set", 1, 5f, "animationStop", 6f, "set", 2, 7f, "AudioFadeOut", 9.5f, "loadnextMovie");
		else
			animator.clip = Make.Clip(0.5f, "set", 0, 3f, "animationStop", 3.5f, "set", 1, 4.5f, "AudioFadeOut", 7f, "loadnextGame");
	}
}

public static class Mushroom
{
	/// <summary>
	/// The ending; its button goes back to the game.
	/// </summary>
	public static void Build()
	{
		Camera cam;
		GameObject gui = Make.Gui(out cam);
		Make.Obj("mushroom", gui);
		Make.Button(gui, "btn_back", "돌아가기", null, null).onClick.Add(new EventDelegate(FileManager.getInstance().loadGameSceneOnMushroom));
	}
}
