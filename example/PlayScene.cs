/*
 * Assembles the play scene in memory and drives it from text. The constructor clears the engine
 * host and AudioController's static record, then creates each object with the components and
 * inspector references that the scene wires by hand. Start must follow, to run the manager's load
 * sequence and the views' Start methods. Input turns one command line into a view command, a
 * button click or host frames. Screen prints a text snapshot of labels, popups, board, connector
 * lines, ads, audio, analytics and viewport. Objects, clock and audio are static, so building a
 * second PlayScene destroys the first one's objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The play scene as the engine would load it: its objects with their inspector values, started in
/// the engine's order, driven by input lines, and read back as the screen shows it.
/// </summary>
public class PlayScene
{
	/// <summary>
	/// Each field is set once in the constructor; Close destroys the objects they sit on but leaves
	/// these references in place.
	/// </summary>
	public readonly PlaySceneManager Manager;
	public readonly CheckButtonView PauseButton;
	public readonly CheckButtonView SoundButton;
	public readonly GameTableView Board;
	public readonly ConnectorView Connector;
	public readonly HudGameView Hud;
	public readonly GameOverPopup GameOverPopup;
	public readonly ConfirmQuitPopup QuitPopup;
	public readonly AdmobView Admob;
	public readonly PikachuGameView Game;
	public readonly GAUtility Analytics;
	public readonly RateScript Rate;
	public readonly GLLineDemo Line;
	public readonly UIViewport Viewport;

	/// <summary>
	/// The board's inspector size may be set smaller than the scene's 9 x 16.
	/// </summary>
	public PlayScene(int rowSize = 9, int columnSize = 16)
	{
		// Runs first so that objects from an earlier scene are gone before any are made here,
		// since Tiles and Camera.main search every object the host holds.
		Host.Reset();
		// AudioController's state is static and outlives a scene, so it is reset here; otherwise
		// Screen would report the previous scene's music and sounds.
		AudioController.Requested.Clear();
		AudioController.PlayingMusic = null;
		AudioController.MusicEnabled = true;

		Manager = new GameObject("PlaySceneManager").AddComponent<PlaySceneManager>();
		// Registers NewAnimal as the factory for AnimalViewModel views, so each tile object
		// carries the Background and Sprite sprites that Screen reads.
		Manager.ViewPrefabs[typeof(AnimalViewModel)] = NewAnimal;

		// The first image name is the normal one, the second the checked one.
		PauseButton = NewButton("PauseButton", "btn_pause", "btn_play");
		SoundButton = NewButton("SoundButton", "btn_sound_on", "btn_sound_off");

		Board = new GameObject("GameTable").AddComponent<GameTableView>();
		Board.Container = new GameObject("Container");
		// The animals container sits under Container, so hiding Container also hides the grid,
		// which Screen prints only while this object is active in the hierarchy.
		Board._AnimalsContainer = new GameObject("Animals").transform;
		Board._AnimalsContainer.parent = Board.Container.transform;
		Connector = new GameObject("Connector").AddComponent<ConnectorView>();
		Connector.transform.parent = Board.Container.transform;
		// NewLine parents each line under Connector, so these calls must come after Connector is
		// assigned.
		Connector.Line1 = NewLine("Line1");
		Connector.Line2 = NewLine("Line2");
		Connector.Line3 = NewLine("Line3");
		// Board and Connector get the same size and both start visible; a smaller size given to
		// the constructor shrinks both, and with them the grid Screen prints.
		foreach (GameTableViewBase view in new GameTableViewBase[] { Board, Connector })
		{
			view._RowSize = rowSize;
			view._ColumnSize = columnSize;
			view._Visible = true;
		}

		Hud = new GameObject("Hud").AddComponent<HudGameView>();
		Hud.ScoreLabel = NewComponent<UILabel>("ScoreLabel");
		Hud.BestScoreLabel = NewComponent<UILabel>("BestScoreLabel");
		Hud.LevelLabel = NewComponent<UILabel>("LevelLabel");
		Hud.HeartLabel = NewComponent<UILabel>("HeartLabel");
		Hud.TimeLeftBar = NewComponent<EnergyBar>("TimeLeftBar");

		// The four popups are plain objects and start active; Screen reports the first active one,
		// so they read as shown until the game's views hide them.
		GameObject welcomePopup = new GameObject("WelcomePopup");
		GameObject gameOverPopup = new GameObject("GameOverPopup");
		GameObject quitPopup = new GameObject("QuitPopup");
		GameObject pausedPopup = new GameObject("PausedPopup");

		GameOverPopup = gameOverPopup.AddComponent<GameOverPopup>();
		GameOverPopup.FinalScoreLabel = NewComponent<UILabel>("FinalScoreLabel");
		GameOverPopup.BestScoreLabel = NewComponent<UILabel>("BestScoreLabel");
		GameOverPopup.FinalLevelLabel = NewComponent<UILabel>("FinalLevelLabel");

		QuitPopup = quitPopup.AddComponent<ConfirmQuitPopup>();
		QuitPopup.AndroidAdmobBannerIntertitial = NewComponent<AndroidAdMobBannerInterstitial>("Interstitial");
		// The interstitial starts inactive; Screen reports it by its ShowCount, not by this flag.
		QuitPopup.AndroidAdmobBannerIntertitial.gameObject.SetActive(false);

		Admob = new GameObject("Admob").AddComponent<AdmobView>();
		Admob.AndroidAdmobBanner = NewComponent<AndroidAdMobBanner>("Banner");

		// Last of the views of PikachuGame: each copies its inspector values into the shared model.
		Game = new GameObject("PikachuGame").AddComponent<PikachuGameView>();
		Game.WelcomePopup = welcomePopup;
		Game.GameOverPopup = gameOverPopup;
		Game.QuitPopup = quitPopup;
		Game.PausedPopup = pausedPopup;
		// All five views are pointed at the same Board and the same two buttons, so they act on
		// one table and one pair of buttons.
		foreach (PikachuGameViewBase view in new PikachuGameViewBase[] { Hud, GameOverPopup, QuitPopup, Admob, Game })
		{
			view._GameTable = Board;
			view._PauseButton = PauseButton;
			view._SoundButton = SoundButton;
		}

		GameObject analytics = new GameObject("Analytics");
		analytics.AddComponent<GoogleAnalyticsV3>();
		Analytics = analytics.AddComponent<GAUtility>();
		// GAUtility is handed the GoogleAnalyticsV3 on its own object, and Screen reads the logged
		// screens from that component.
		Analytics.googleAnalytics = analytics.GetComponent<GoogleAnalyticsV3>();
		Analytics.ScreenName = "Play";
		Rate = NewComponent<RateScript>("Rate");

		// The MainCamera tag lets Camera.main find this camera, and because GLLineDemo sits on a
		// camera's object the host calls its OnPostRender every frame.
		GameObject mainCamera = new GameObject("MainCamera") { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		Line = mainCamera.AddComponent<GLLineDemo>();
		Line.mat = new Material();

		GameObject viewportCamera = new GameObject("ViewportCamera");
		viewportCamera.AddComponent<Camera>();
		Viewport = viewportCamera.AddComponent<UIViewport>();
		// Both corners have no parent, so their world positions equal these local ones: a box 8
		// units wide and 6 high, centred on the origin.
		Viewport.topLeft = new GameObject("TopLeft").transform;
		Viewport.topLeft.localPosition = new Vector3(-4, 3, 0);
		Viewport.bottomRight = new GameObject("BottomRight").transform;
		Viewport.bottomRight.localPosition = new Vector3(4, -3, 0);
	}

	/// <summary>
	/// The engine's order: Setup, Initialize, the views start, OnLoading, Load, OnLoaded.
	/// </summary>
	public void Start()
	{
		// Setup and Initialize run before Host.StartPending, so the views' Start methods see a
		// set-up manager; StartPending then starts every component added in the constructor.
		Manager.Setup();
		Manager.Initialize();
		Host.StartPending();
		Manager.OnLoading();
		// Load is stepped to its end with a null argument and no frame in between, so whatever it
		// yields passes with no time on the clock.
		IEnumerator load = Manager.Load(null);
		while (load.MoveNext())
		{
		}
		Manager.OnLoaded();
	}

	public void Close()
	{
		// Unload runs while the objects still exist; Reset then destroys them all.
		Manager.Unload();
		Host.Reset();
	}

	/// <summary>
	/// One input event of the scene's buttons or the device.
	/// </summary>
	public void Input(string line)
	{
		// Runs of spaces are dropped, so an empty or blank line gives no words and reaches the
		// default case, which throws.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0])
		{
			case "play": Game.ExecuteNewGame(); break;
			// tap row column: both are parsed as integers, a missing word throws, and a cell with
			// no tile does nothing because of the null check.
			case "tap": TileAt(int.Parse(words[1]), int.Parse(words[2]))?.ExecuteCheck(); break;
			case "shuffle": Board.ExecuteShuffle(); break;
			case "pause": PauseButton.OnClicked(); break;
			case "resume": Game.ExecuteResume(); break;
			case "sound": SoundButton.OnClicked(); break;
			case "back": QuitPopup.ShowPopup(); break;
			case "no": QuitPopup.DismissPopup(); break;
			case "yes": QuitPopup.ExecuteQuitGame(); break;
			case "rate": Rate.OpenAppInStore(); break;
			case "mouse":
				// Sets the mouse position, then runs one frame so that Update methods can read it.
				UnityEngine.Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Host.Frame();
				break;
			case "key":
				// The key name is matched ignoring case; the press lasts one frame because each
				// frame clears the pressed keys at its end.
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Host.Frame();
				break;
			// Seconds are read in the invariant culture and become whole 50 ms frames: wait 1.5
			// runs 30 frames, and wait 0.12 rounds 2.4 to 2.
			case "wait": Host.Run(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
			default: throw new ArgumentException("unknown input: " + line);
		}
	}

	/// <summary>
	/// The tile view shown at the cell, or null.
	/// </summary>
	public AnimalView TileAt(int row, int column)
	{
		// Compares the local position exactly with the cell's position from Commons, looking only
		// at the top tile of each cell.
		return Tiles().FirstOrDefault(view => view.transform.localPosition.x == Commons.GetPositionAnimalX(column)
		                                      && view.transform.localPosition.y == Commons.GetPositionAnimalY(row));
	}

	/// <summary>
	/// The tile views on top, one a cell: a new board is drawn over the old tiles still flipping away.
	/// </summary>
	public IEnumerable<AnimalView> Tiles()
	{
		// The host lists objects in creation order, and GroupBy keeps that order inside a group,
		// so Last is the newest tile at a position. Positions are grouped by their text, which
		// rounds to two decimals.
		return Host.Objects.Select(o => o.GetComponent<AnimalView>()).Where(view => view != null)
		           .GroupBy(view => view.transform.localPosition.ToString()).Select(cell => cell.Last());
	}

	/// <summary>
	/// What the screen shows, read off the views and the stand-ins; the sounds since the last call.
	/// </summary>
	public string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendFormat("HUD: {0} | score {1} | best {2} | hearts {3} | time {4}/{5}\n", Hud.LevelLabel.text, Hud.ScoreLabel.text,
		                    Hud.BestScoreLabel.text, Hud.HeartLabel.text, Hud.TimeLeftBar.valueCurrent, Hud.TimeLeftBar.valueMax);
		// The popups are tried in this fixed order, so if several are active the earliest listed
		// is reported.
		GameObject popup = new[] { Game.WelcomePopup, Game.GameOverPopup, Game.QuitPopup, Game.PausedPopup }.FirstOrDefault(p => p.activeSelf);
		screen.AppendFormat("popup: {0}\n", popup == null ? "none" : popup.name);
		if (popup == Game.GameOverPopup)
		{
			screen.AppendFormat("  final score {0}, best score {1}, level {2}\n", GameOverPopup.FinalScoreLabel.text,
			                    GameOverPopup.BestScoreLabel.text, GameOverPopup.FinalLevelLabel.text);
		}
		screen.AppendFormat("buttons: {0}, {1}\n", PauseButton.GetComponent<UIButton>().normalSprite, SoundButton.GetComponent<UIButton>().normalSprite);
		if (Board._AnimalsContainer.gameObject.activeInHierarchy)
		{
			// Rows and columns count from 1 to the board size, and each cell is padded to four
			// characters. No tile prints a dot. A selected tile, one whose background is
			// bg_animal_active, gets a star after its sprite name, so a sprite named x prints as "
			// x*".
			for (int row = 1; row <= Board._RowSize; row++)
			{
				screen.AppendFormat("{0,3} ", row);
				for (int column = 1; column <= Board._ColumnSize; column++)
				{
					AnimalView tile = TileAt(row, column);
					bool active = tile != null && tile.BackgroundUISprite.spriteName == "bg_animal_active";
					screen.Append((tile == null ? "." : tile.AnimalUISprite.spriteName + (active ? "*" : "")).PadLeft(4));
				}
				screen.Append("\n");
			}
		}
		foreach (UISprite line in new[] { Connector.Line1, Connector.Line2, Connector.Line3 }.Where(l => l.gameObject.activeSelf))
		{
			// For a turn of a degrees about z only, z is sin(a/2) and w is cos(a/2), so doubling
			// atan2(z, w) gives back a. A 90 degree line has z = w ≈ 0.707; atan2 gives 45, and
			// the angle prints as 90.
			Quaternion turn = line.transform.localRotation;
			screen.AppendFormat("line at {0}, angle {1:0}, width {2}\n", line.transform.localPosition,
			                    2 * Math.Atan2(turn.z, turn.w) * 180 / Math.PI, line.width);
		}
		// The interstitial reads as shown from its first show on, since nothing here lowers
		// ShowCount.
		screen.AppendFormat("banner: {0} | interstitial: {1}\n", Admob.AndroidAdmobBanner.IsShown ? "shown" : "hidden",
		                    QuitPopup.AndroidAdmobBannerIntertitial.ShowCount > 0 ? "shown" : "none");
		// Music reads disabled when music is off, otherwise the playing track or none.
		screen.AppendFormat("music: {0} | sounds: {1}\n", AudioController.MusicEnabled ? AudioController.PlayingMusic ?? "none" : "disabled",
		                    string.Join(", ", AudioController.Requested));
		// Clearing here makes each Screen call list only the sounds requested since the previous
		// call.
		AudioController.Requested.Clear();
		screen.AppendFormat("screens logged: {0} | tracking: {1} | opened: {2} | quit: {3} | sleep timeout: {4}\n",
		                    string.Join(", ", Analytics.googleAnalytics.LoggedScreens), SA_Singleton<AndroidGoogleAnalytics>.instance.IsTracking,
		                    string.Join(", ", Application.OpenedUrls), Application.QuitRequested, UnityEngine.Screen.sleepTimeout);
		screen.AppendFormat("viewport: rect {0}, size {1:0.###}\n", Viewport.camera.rect, Viewport.camera.orthographicSize);
		// LastVertices stays null until something is drawn after the last host reset; after that,
		// the first two recorded vertices are the line's ends.
		if (GL.LastVertices != null)
		{
			screen.AppendFormat("GL line: {0} to {1}\n", GL.LastVertices[0], GL.LastVertices[1]);
		}
		return screen.ToString();
	}

	private GameObject NewAnimal()
	{
		// The two sprites are made as separate objects and then parented under the animal, so they
		// move and are destroyed with it.
		AnimalView view = new GameObject("Animal").AddComponent<AnimalView>();
		view.BackgroundUISprite = NewComponent<UISprite>("Background");
		view.BackgroundUISprite.transform.parent = view.transform;
		view.AnimalUISprite = NewComponent<UISprite>("Sprite");
		view.AnimalUISprite.transform.parent = view.transform;
		return view.gameObject;
	}

	private static CheckButtonView NewButton(string name, string normalImageName, string checkedImageName)
	{
		GameObject button = new GameObject(name);
		// UIButton is added first because AddComponent calls Awake at once, so the UIButton is
		// already on the object when CheckButtonView's Awake runs.
		button.AddComponent<UIButton>();
		CheckButtonView view = button.AddComponent<CheckButtonView>();
		view.NormalImageName = normalImageName;
		view.CheckedImageName = checkedImageName;
		return view;
	}

	private UISprite NewLine(string name)
	{
		UISprite line = NewComponent<UISprite>(name);
		// Each connector line starts 20 high and hidden; Screen lists only the lines that are
		// active.
		line.height = 20;
		line.transform.parent = Connector.transform;
		line.gameObject.SetActive(false);
		return line;
	}

	private static T NewComponent<T>(string name) where T : Component, new()
	{
		// Every call makes its own top-level object, which callers parent as needed.
		return new GameObject(name).AddComponent<T>();
	}
}
