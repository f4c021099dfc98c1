/*
 * Fills the game-over labels with the final score, the best score and the level index. A null
 * level leaves the level label as it was rather than clearing it.
 */
#region Preamble

using UnityEngine;

#endregion

public class GameOverPopup : GameOverPopupViewBase
{
	#region Fields

	public UILabel FinalScoreLabel;
	public UILabel BestScoreLabel;
	public UILabel FinalLevelLabel;

	#endregion

	#region Public Methods

	public override void BestScoreChanged(int value)
	{
		base.BestScoreChanged(value);
		this.BestScoreLabel.text = value.ToString();
	}

	public override void ScoreChanged(int value)
	{
		base.ScoreChanged(value);
		FinalScoreLabel.text = value.ToString();
	}

	public override void CurrentLevelChanged(PikachuLevel value)
	{
		base.CurrentLevelChanged(value);
		if (value != null)
		{
			FinalLevelLabel.text = value.Index.ToString();
		}
	}

	#endregion
}
