/*
 * Drives popups and music from game state. GameStateChanged only requests a popup through the
 * ShowPopup command. PopupStateChanged is what activates at most one of the four popup objects and
 * deactivates the rest.
 */
#region Using

using UnityEngine;

#endregion

public class PikachuGameView : PikachuGameViewViewBase
{
	#region Fields

	public GameObject WelcomePopup;
	public GameObject GameOverPopup;
	public GameObject QuitPopup;
	public GameObject PausedPopup;

	#endregion

	#region Public Methods

	public override void Start()
	{
		base.Start();
	}

	public override void GameStateChanged(GameState state)
	{
		base.GameStateChanged(state);

		if (state == GameState.NotStarted)
		{
			ExecuteShowPopup(PopupState.Welcome);
		}
		else if (state == GameState.PlayingClassicMode)
		{
			ExecuteShowPopup(PopupState.None);
		}
		else if (state == GameState.GameOver)
		{
			ExecuteShowPopup(PopupState.GameOver);
		}
		else if (state == GameState.Paused)
		{
			ExecuteShowPopup(PopupState.Paused);
		}

		// This is separate from the popup chain above: music stops only during classic play, and
		// states with no popup mapping still get the background track.
		if (state == GameState.PlayingClassicMode)
		{
			AudioController.StopMusic(1);
		}
		else
		{
			AudioController.PlayMusic("Background");
		}
	}

	public override void PopupStateChanged(PopupState value)
	{
		base.PopupStateChanged(value);

		WelcomePopup.SetActive(value == PopupState.Welcome);
		GameOverPopup.SetActive(value == PopupState.GameOver);
		QuitPopup.SetActive(value == PopupState.ConfirmExit);
		PausedPopup.SetActive(value == PopupState.Paused);
	}

	#endregion
}
