/*
 * Toggles the AdMob banner by game state: it is hidden during classic-mode play and shown in every
 * other state.
 */
using UnityEngine;

public class AdmobView : AdmobViewViewBase
{
	#region Fields

	public AndroidAdMobBanner AndroidAdmobBanner;

	#endregion

	#region Public Methods

	public override void GameStateChanged(GameState value)
	{
		base.GameStateChanged(value);
		if (value != GameState.PlayingClassicMode)
		{
			AndroidAdmobBanner.ShowBanner();
		}
		else
		{
			AndroidAdmobBanner.HideBanner();
		}
	}

	#endregion
}
