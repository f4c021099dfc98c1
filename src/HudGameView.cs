/*
 * Mirrors game values onto the HUD labels and the time bar. A new level resets the bar to full at
 * its time limit. Each time-left update moves the bar, and at zero or below it plays game-over
 * music and raises GameOver.
 */
#region Using

using System;

using UnityEngine;

using UniRx;

#endregion

public class HudGameView : HudGameViewViewBase
{
	#region Fields

	public UILabel ScoreLabel;
	public UILabel BestScoreLabel;
	public UILabel LevelLabel;
	public UILabel HeartLabel;

	public EnergyBar TimeLeftBar;

	#endregion

	#region Public Methods

	public override void HeartChanged(int value)
	{
		base.HeartChanged(value);
		this.HeartLabel.text = value.ToString();
	}

	public override void ScoreChanged(int value)
	{
		base.ScoreChanged(value);
		this.ScoreLabel.text = value.ToString();
	}

	public override void BestScoreChanged(int value)
	{
		base.BestScoreChanged(value);
		this.BestScoreLabel.text = value.ToString();
	}

	public override void CurrentLevelChanged(PikachuLevel level)
	{
		base.CurrentLevelChanged(level);

		if (level != null)
		{
			this.LevelLabel.text = "Level " + level.Index;

			this.TimeLeftBar.SetValueMax(level.TimeLimit);
			this.TimeLeftBar.SetValueCurrent(level.TimeLimit);
		}

		// Level-up music plays only for an index above 1.
		if (level != null && level.Index > 1)
		{
			AudioController.PlayMusic("Level up");
		}
	}

	public override void TimeLeftChanged(int secondsLeft)
	{
		base.TimeLeftChanged(secondsLeft);
		// With no current level there is no bar update and no game over, whatever the seconds
		// value is.
		if (PikachuGame.CurrentLevel != null)
		{
			TimeLeftBar.SetValueCurrent(secondsLeft);
			if (secondsLeft <= 0)
			{
				AudioController.PlayMusic("Gameover");
				ExecuteGameOver();
			}
		}
	}

	#endregion
}
