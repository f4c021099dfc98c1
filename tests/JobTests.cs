/*
 * Drives the play scene through scripted inputs such as play, tap, wait, pause and shuffle, then
 * checks what the HUD, popups, sounds, banner, board and prefs show after each step. Every test
 * first calls Start, which builds a fresh scene of the given size, and most then send play to deal
 * a board. Taps name a 1-based row and column. Sounds is called before the steps under test to
 * drain earlier requests, so each later call returns only what those steps played. Boards are
 * forced with SetTypes after play, because the deal itself is random.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, through the example's scene as the program joins it.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void SceneStartOpensWelcomeWithBestScoreAndServices()
	{
		// The best score is stored before Start, so the HUD label must show 42 when the scene
		// reads it back from this test's prefs file.
		PlayerPrefs.SetInt("BestScore", 42);
		PlayerPrefs.Save();
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;

		Start();

		Assert.Equal("WelcomePopup", Popup());
		Assert.Equal("Background", AudioController.PlayingMusic);
		Assert.True(Scene.Admob.AndroidAdmobBanner.IsShown);
		Assert.True(SA_Singleton<AndroidGoogleAnalytics>.instance.IsTracking);
		Assert.Equal(SleepTimeout.NeverSleep, UnityEngine.Screen.sleepTimeout);
		Assert.Equal("42", Scene.Hud.BestScoreLabel.text);
		Assert.Equal(new[] { "Play" }, Scene.Analytics.googleAnalytics.LoggedScreens);
	}

	[Fact]
	public void NewGameDealsAFullBoardAtLevelOne()
	{
		Start();
		Scene.Input("play");

		Assert.Equal("Level 1", Scene.Hud.LevelLabel.text);
		Assert.Equal("0", Scene.Hud.ScoreLabel.text);
		Assert.Equal("3", Scene.Hud.HeartLabel.text);
		// A new level-one game starts with 1000 units of time and a full bar.
		Assert.Equal(1000, Scene.Hud.TimeLeftBar.valueCurrent);
		Assert.Equal(1000, Scene.Hud.TimeLeftBar.valueMax);
		Assert.Equal("none", Popup());
		Assert.Null(AudioController.PlayingMusic);
		Assert.False(Scene.Admob.AndroidAdmobBanner.IsShown);
		AnimalView[] tiles = Scene.Tiles().ToArray();
		// The default 9 x 16 board gives 144 tiles.
		Assert.Equal(144, tiles.Length);
		// Every type occurs an even number of times, so the whole board can be cleared by pairs.
		Assert.All(tiles.GroupBy(tile => tile.AnimalUISprite.spriteName), type => Assert.True(type.Count() % 2 == 0));
		foreach (AnimalView tile in tiles)
		{
			Assert.InRange(tile.Animal.TypeCode, 0, 19);
			Assert.Equal(tile.Animal.TypeCode.ToString(), tile.AnimalUISprite.spriteName);
			// Each tile sits where the Commons helpers place its row and column, so the view and
			// the model agree.
			Assert.Equal(Commons.GetPositionAnimalX(tile.Animal.Position.ColumnIndex), tile.transform.localPosition.x);
			Assert.Equal(Commons.GetPositionAnimalY(tile.Animal.Position.RowIndex), tile.transform.localPosition.y);
		}
		// Row times 100 plus column is a distinct key while columns stay below 100, so 144
		// distinct keys mean no two tiles share a cell.
		Assert.Equal(144, tiles.Select(tile => tile.Animal.Position.RowIndex * 100 + tile.Animal.Position.ColumnIndex).Distinct().Count());
		// The deal must leave at least one joinable pair.
		Assert.True(HasOpenPair());
	}

	[Fact]
	public void TapSelectsAndSecondTapDeselects()
	{
		Start();
		Scene.Input("play");
		// Drains the sounds queued by the start and the deal.
		Sounds();

		Tap(1, 1);
		Assert.Equal("bg_animal_active", Scene.TileAt(1, 1).BackgroundUISprite.spriteName);
		Assert.Equal(new[] { "Clicker" }, Sounds());

		// Tapping the selected tile again clears its highlight.
		Tap(1, 1);
		Assert.Equal("bg_animal_normal", Scene.TileAt(1, 1).BackgroundUISprite.spriteName);
	}

	/// <summary>
	/// A 2 x 3 board with the types set: 1 2 1 / 3 4 3; the 1s join over the border row above.
	/// </summary>
	[Fact]
	public void MatchScoresDrawsTheLinesAndRemovesThePair()
	{
		Start(2, 3);
		Scene.Input("play");
		SetTypes("121", "343");
		Sounds();

		Tap(1, 1);
		Tap(1, 3);

		// One match scores 1, which beats the empty best score and is saved at once.
		Assert.Equal("1", Scene.Hud.ScoreLabel.text);
		Assert.Equal("1", Scene.Hud.BestScoreLabel.text);
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		// The new best is already in the prefs file, not only on the label.
		Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(new[] { "Clicker", "Matched" }, Sounds());
		// (1, 3) up to the border row 0, left to column 1, down to (1, 1).
		UISprite[] lines = { Scene.Connector.Line1, Scene.Connector.Line2, Scene.Connector.Line3 };
		Assert.All(lines, line => Assert.True(line.gameObject.activeSelf));
		Assert.Equal(Commons.GetPositionAnimalX(3), lines[0].transform.localPosition.x);
		Assert.Equal(Commons.GetPositionAnimalY(1), lines[0].transform.localPosition.y);
		Assert.Equal(Commons.GetPositionAnimalY(0), lines[1].transform.localPosition.y);
		Assert.Equal(Commons.GetPositionAnimalX(1), lines[2].transform.localPosition.x);
		// Each line is placed at its start cell and rotated toward its direction: 90 degrees up,
		// 180 degrees toward column 1, then -90 degrees down.
		Assert.Equal(Quaternion.AngleAxis(90, Vector3.back), lines[0].transform.localRotation);
		Assert.Equal(Quaternion.AngleAxis(180, Vector3.back), lines[1].transform.localRotation);
		Assert.Equal(Quaternion.AngleAxis(-90, Vector3.back), lines[2].transform.localRotation);
		// Widths are 10 plus 63 per cell crossed: one row up, two columns across and one row down
		// give 73, 136 and 73.
		Assert.Equal(new[] { 10 + 63, 10 + 2 * 63, 10 + 63 }, lines.Select(line => line.width));

		// The pair and its lines stay visible until the wait passes; then both cells are empty, 6
		// tiles drop to 4 and the lines are hidden.
		Scene.Input("wait 0.3");
		Assert.Null(Scene.TileAt(1, 1));
		Assert.Null(Scene.TileAt(1, 3));
		Assert.Equal(4, Scene.Tiles().Count());
		Assert.All(lines, line => Assert.False(line.gameObject.activeSelf));
	}

	/// <summary>
	/// A 3 x 3 board: 1 2 3 / 4 5 6 / 1 7 8. The 1s on the left edge join, so a blocked pair is set
	/// with 5 at the centre and 5 in a corner.
	/// </summary>
	[Fact]
	public void MismatchOfTypeOrPathDeselectsBoth()
	{
		Start(3, 3);
		Scene.Input("play");
		SetTypes("123", "456", "178");
		Sounds();

		// (1, 1) is type 1 and (1, 2) is type 2, so the types differ.
		Tap(1, 1);
		Tap(1, 2);
		Assert.Equal("bg_animal_normal", Scene.TileAt(1, 1).BackgroundUISprite.spriteName);
		Assert.Equal("bg_animal_normal", Scene.TileAt(1, 2).BackgroundUISprite.spriteName);
		Assert.Equal(new[] { "Clicker", "Not match" }, Sounds());

		// Setting the corner to 5 makes a same-type pair whose centre tile is boxed in by the
		// others, so only the path fails.
		Scene.TileAt(3, 3).Animal.TypeCode = 5;
		Tap(2, 2);
		Tap(3, 3);
		Assert.Equal("bg_animal_normal", Scene.TileAt(2, 2).BackgroundUISprite.spriteName);
		Assert.Equal("bg_animal_normal", Scene.TileAt(3, 3).BackgroundUISprite.spriteName);
		Assert.Equal(new[] { "Clicker", "Not match" }, Sounds());
		// Neither failure scores.
		Assert.Equal("0", Scene.Hud.ScoreLabel.text);
	}

	[Fact]
	public void ShuffleRearrangesForAHeartAndEndsTheGameWithoutOne()
	{
		Start();
		Scene.Input("play");
		// Sorted sprite names and sorted cell positions are taken before the shuffle; equal lists
		// afterwards mean the same tiles fill the same cells, only rearranged.
		string[] before = Scene.Tiles().Select(tile => tile.AnimalUISprite.spriteName).OrderBy(name => name).ToArray();
		string[] cells = Scene.Tiles().Select(tile => tile.transform.localPosition.ToString()).OrderBy(cell => cell).ToArray();

		Scene.Input("shuffle");

		Assert.Equal(before, Scene.Tiles().Select(tile => tile.AnimalUISprite.spriteName).OrderBy(name => name).ToArray());
		Assert.Equal(cells, Scene.Tiles().Select(tile => tile.transform.localPosition.ToString()).OrderBy(cell => cell).ToArray());
		// A shuffle costs one of the 3 hearts and must leave an open pair.
		Assert.Equal("2", Scene.Hud.HeartLabel.text);
		Assert.True(HasOpenPair());

		// With no heart left, a shuffle ends the game instead.
		Game.Heart = 0;
		Scene.Input("shuffle");
		Assert.Equal("GameOverPopup", Popup());
	}

	/// <summary>
	/// A 3 x 3 board: 7 7 1 / 8 2 3 / 4 5 8. Once the 7s go, the 8s are blocked and no pair is open.
	/// </summary>
	[Fact]
	public void NoPairLeftReshufflesForAHeartOrEndsTheGame()
	{
		Start(3, 3);
		Scene.Input("play");
		SetTypes("771", "823", "458");
		Sounds();

		// The adjacent 7s match, which leaves . . 1 / 8 2 3 / 4 5 8, where the 8s at (2, 1) and
		// (3, 3) cannot join; the game reshuffles by itself for a heart and plays the matching
		// sound.
		Tap(1, 1);
		Tap(1, 2);

		Assert.Equal("2", Scene.Hud.HeartLabel.text);
		Assert.Contains("No more match", Sounds());
		Assert.True(HasOpenPair());

		// Play deals a new game; with the hearts at zero, the same dead end now opens the
		// game-over popup.
		Scene.Input("play");
		SetTypes("771", "823", "458");
		Game.Heart = 0;
		Tap(1, 1);
		Tap(1, 2);
		Assert.Equal("GameOverPopup", Popup());
	}

	[Fact]
	public void LastPairStartsTheNextLevelAndTheGameGoesOnAfterTheLast()
	{
		// A 1 x 2 board holds a single pair, so one match clears it.
		Start(1, 2);
		Scene.Input("play");
		Sounds();

		Tap(1, 1);
		Tap(1, 2);

		// Clearing the board moves to level 2: one more heart (3 to 4), 900 units of time and 24
		// types, with a fresh pair dealt.
		Assert.Equal("Level 2", Scene.Hud.LevelLabel.text);
		Assert.Equal("4", Scene.Hud.HeartLabel.text);
		Assert.Equal(900, Scene.Hud.TimeLeftBar.valueMax);
		Assert.Equal(900, Scene.Hud.TimeLeftBar.valueCurrent);
		Assert.Equal(24, Game.CurrentLevel.TypeCount);
		Assert.Contains("Level up", Sounds());
		Assert.Equal(2, Table.Animals.Count);

		// At level index 9, a cleared board keeps that level, resets the time to 300 and deals
		// again, and the game stays in play.
		Game.LevelIndex = 9;
		Game.CurrentLevel = Configs.CLASSIC_LEVELS[9];
		Tap(1, 1);
		Tap(1, 2);
		Assert.Equal(Configs.CLASSIC_LEVELS[9], Game.CurrentLevel);
		Assert.Equal(300, Game.TimeLeft);
		Assert.Equal(2, Table.Animals.Count);
		Assert.Equal(GameState.PlayingClassicMode, Game.GameState);
	}

	[Fact]
	public void CountdownTicksFreezesWhilePausedAndEndsTheGameAtZero()
	{
		Start();
		Scene.Input("play");

		// Time drops one unit a second, so 1000 becomes 997 after 3 seconds.
		Scene.Input("wait 3");
		Assert.Equal(997, Scene.Hud.TimeLeftBar.valueCurrent);
		Scene.Input("pause");
		// Paused time does not count; after resuming, one more second gives 996.
		Scene.Input("wait 2");
		Assert.Equal(997, Scene.Hud.TimeLeftBar.valueCurrent);
		Scene.Input("resume");
		Scene.Input("wait 1");
		Assert.Equal(996, Scene.Hud.TimeLeftBar.valueCurrent);

		// From 2 units, two seconds reach zero, which plays the game-over sound and opens its
		// popup.
		Game.TimeLeft = 2;
		Sounds();
		Scene.Input("wait 2");
		Assert.Equal(0, Scene.Hud.TimeLeftBar.valueCurrent);
		Assert.Contains("Gameover", Sounds());
		Assert.Equal("GameOverPopup", Popup());
	}

	[Fact]
	public void PauseHidesTheBoardAndResumeShowsIt()
	{
		Start();
		// Before play, pause changes nothing: the welcome popup stays open and the state stays not
		// started.
		Scene.Input("pause");
		Assert.Equal("WelcomePopup", Popup());
		Assert.Equal(GameState.NotStarted, Game.GameState);
		Scene.Input("pause");
		Assert.Equal("WelcomePopup", Popup());

		Scene.Input("play");
		// In play, pause hides the board container, shows the paused popup and the banner, and
		// swaps the button sprite to play; resume reverses all of this.
		Scene.Input("pause");
		Assert.Equal("PausedPopup", Popup());
		Assert.False(Scene.Board.Container.activeSelf);
		Assert.Equal("btn_play", Scene.PauseButton.GetComponent<UIButton>().normalSprite);
		Assert.True(Scene.Admob.AndroidAdmobBanner.IsShown);

		Scene.Input("resume");
		Assert.Equal("none", Popup());
		Assert.True(Scene.Board.Container.activeSelf);
		Assert.Equal("btn_pause", Scene.PauseButton.GetComponent<UIButton>().normalSprite);
		Assert.Equal(GameState.PlayingClassicMode, Game.GameState);
	}

	[Fact]
	public void SoundButtonStopsAndRestoresTheMusic()
	{
		Start();

		// The first press fades the music out over 0.3 seconds and stops it; the second press
		// turns it back on.
		Scene.Input("sound");
		Assert.False(AudioController.MusicEnabled);
		Assert.Null(AudioController.PlayingMusic);
		Assert.Equal(0.3f, AudioController.LastFadeOut);
		Assert.Equal("btn_sound_off", Scene.SoundButton.GetComponent<UIButton>().normalSprite);

		Scene.Input("sound");
		Assert.True(AudioController.MusicEnabled);
		Assert.Equal("Background", AudioController.PlayingMusic);
	}

	[Fact]
	public void GameOverShowsTheFinalValuesAndPlayAgainStartsANewGame()
	{
		Start(2, 3);
		Scene.Input("play");
		SetTypes("112", "323");
		// The 1s match for a score of 1 at level 1; with no hearts left, the shuffle then ends the
		// game.
		Tap(1, 1);
		Tap(1, 2);
		Game.Heart = 0;

		Scene.Input("shuffle");

		Assert.Equal("GameOverPopup", Popup());
		Assert.Equal("1", Scene.GameOverPopup.FinalScoreLabel.text);
		Assert.Equal("1", Scene.GameOverPopup.BestScoreLabel.text);
		Assert.Equal("1", Scene.GameOverPopup.FinalLevelLabel.text);
		Assert.True(Scene.Admob.AndroidAdmobBanner.IsShown);

		// Playing again resets the score and deals all 6 tiles of the 2 x 3 board.
		Scene.GameOverPopup.ExecuteNewGame();
		Assert.Equal("none", Popup());
		Assert.Equal("0", Scene.Hud.ScoreLabel.text);
		Assert.Equal(6, Table.Animals.Count);
	}

	[Fact]
	public void QuitPopupOpensClosesAndQuitShowsTheInterstitial()
	{
		Start();
		// Back opens the quit popup and no closes it.
		Scene.Input("back");
		Assert.Equal("QuitPopup", Popup());
		Scene.Input("no");
		Assert.Equal("none", Popup());

		// Yes asks the application to quit and shows the interstitial exactly once.
		Scene.Input("yes");
		Assert.True(Application.QuitRequested);
		Assert.True(Scene.QuitPopup.AndroidAdmobBannerIntertitial.gameObject.activeSelf);
		Assert.Equal(1, Scene.QuitPopup.AndroidAdmobBannerIntertitial.ShowCount);
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Start();
		Scene.Input("rate");
		// The store page address is built from the bundle id.
		Assert.Equal(new[] { "market://details?id=" + Configs.AndroidBundleId }, Application.OpenedUrls);
	}

	[Fact]
	public void AnalyticsLogsTheScreenAndIsDisposedWithTheScene()
	{
		Start();
		Assert.Equal(new[] { "Play" }, Scene.Analytics.googleAnalytics.LoggedScreens);

		// Closing the scene disposes the analytics tracker; Scene is cleared so that Dispose does
		// not close it a second time.
		Scene.Close();
		Assert.True(Scene.Analytics.googleAnalytics.Disposed);
		Scene = null;
	}

	/// <summary>
	/// Markers at (-4, 3) and (4, -3) under the main camera of size 5 on a 1280 x 720 screen.
	/// </summary>
	[Fact]
	public void ViewportFollowsTheMarkers()
	{
		Start();
		// A short wait lets the viewport update.
		Scene.Input("wait 0.05");
		Rect rect = Scene.Viewport.camera.rect;
		// The camera spans 5 units above and below the centre and 5 x 1280 / 720 = 8.889 to each
		// side. The markers cover 8 of 17.778 across (0.45) and 6 of 10 high (0.6), starting at
		// (-4 + 8.889) / 17.778 = 0.275 and (-3 + 5) / 10 = 0.2; the size follows the height.
		Assert.Equal(new[] { 0.275f, 0.2f, 0.45f, 0.6f }, new[] { rect.x, rect.y, rect.width, rect.height }.Select(v => (float)Math.Round(v, 4)));
		Assert.Equal(0.6f, Scene.Viewport.camera.orthographicSize, 4);

		Scene.Viewport.bottomRight.localPosition = new Vector3(4, 0, 0);
		Scene.Input("wait 0.05");
		// With the bottom marker at y 0, the rect starts at (0 + 5) / 10 = 0.5 and is 3 / 10 = 0.3
		// high, and the size matches.
		Assert.Equal(0.5f, Scene.Viewport.camera.rect.y, 4);
		Assert.Equal(0.3f, Scene.Viewport.camera.orthographicSize, 4);
	}

	[Fact]
	public void GLLineRunsFromTheStoredPointToTheMouse()
	{
		Start();
		// Space stores the mouse point. Vertices are screen positions divided by the screen size,
		// so (640, 360) gives 0.5 and (128, 72) gives 0.1.
		Scene.Input("mouse 640 360");
		Scene.Input("key space");
		Scene.Input("mouse 128 72");
		Assert.Equal(new Vector3(0.5f, 0.5f, 0), GL.LastVertices[0]);
		Assert.Equal(new Vector3(0.1f, 0.1f, 0), GL.LastVertices[1]);
		Assert.Equal(Color.red, GL.LastColor);

		GL.LastVertices = null;
		// With no material, the line logs an error and draws nothing; the error stream is captured
		// and restored in finally.
		Scene.Line.mat = null;
		StringWriter errors = new StringWriter();
		TextWriter console = Console.Error;
		Console.SetError(errors);
		try
		{
			Scene.Input("wait 0.05");
		}
		finally
		{
			Console.SetError(console);
		}
		Assert.Contains("Please Assign a material on the inspector", errors.ToString());
		Assert.Null(GL.LastVertices);
	}

	/// <summary>
	/// Shallow: the values only; deep: the table with its animals and the buttons too.
	/// </summary>
	[Fact]
	public void WriteAndReadBringTheGameBack()
	{
		Start();
		Scene.Input("play");
		Scene.Input("sound");
		// Sound is toggled and the score is set so that both show up in the copy.
		Game.Score = 7;

		// A plain stream carries the values only, so the copy gets no table.
		InMemorySerializerStream shallow = new InMemorySerializerStream();
		Game.Write(shallow);
		PikachuGameViewModel copy = new PikachuGameViewModel();
		copy.Read(shallow);
		Assert.Equal(7, copy.Score);
		Assert.Equal(3, copy.Heart);
		Assert.Equal(1000, copy.TimeLeft);
		Assert.Equal(GameState.PlayingClassicMode, copy.GameState);
		Assert.Null(copy.GameTable);

		// A deep stream also carries the table, its animals in order with links back to it, and
		// the buttons' states.
		InMemorySerializerStream deep = new InMemorySerializerStream { DeepSerialize = true };
		Game.Write(deep);
		copy = new PikachuGameViewModel();
		copy.Read(deep);
		Assert.Equal(9, copy.GameTable.RowSize);
		Assert.True(copy.GameTable.Visible);
		Assert.Equal(Table.Animals.Select(animal => animal.TypeCode), copy.GameTable.Animals.Select(animal => animal.TypeCode));
		Assert.Same(copy.GameTable, copy.GameTable.Animals[0].ParentGameTable);
		Assert.True(copy.SoundButton.IsChecked);
		Assert.False(copy.PauseButton.IsChecked);
	}

	[Fact]
	public void LogWritesTheMessageBehindATimestamp()
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			// Each shown message comes after a line holding the current time in milliseconds.
			Log.d("hello");
			Log.d(false, "hidden");
			Log.d(true, "shown");
		}
		finally
		{
			Console.SetOut(console);
		}
		// The lines read timestamp, hello, timestamp, shown; the call with false writes nothing.
		string[] lines = output.ToString().Split('\n').Select(line => line.TrimEnd('\r')).ToArray();
		long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
		// The stamp must fall within the 5 seconds before now.
		Assert.InRange(long.Parse(lines[0]), now - 5000, now);
		Assert.Equal("hello", lines[1]);
		Assert.Equal("shown", lines[3]);
		Assert.DoesNotContain("hidden", output.ToString());
	}
}
