/*
 * Game-over popup view that connects the game's Score, CurrentLevel and BestScore properties to
 * empty, overridable handlers during Bind. Each connection sits behind an inspector toggle that
 * defaults to true.
 */
using UnityEngine;

public class GameOverPopupViewBase: PikachuGameViewBase
{
	#region BindScore
	[UFToggleGroup("Score")]
	[UFRequireInstanceMethod("ScoreChanged")]
	[HideInInspector]
	#endregion
	public bool _BindScore = true;
	#region BindCurrentLevel
	[UFToggleGroup("CurrentLevel")]
	[UFRequireInstanceMethod("CurrentLevelChanged")]
	[HideInInspector]
	#endregion
	public bool _BindCurrentLevel = true;
	#region BindBestScore
	[UFToggleGroup("BestScore")]
	[UFRequireInstanceMethod("BestScoreChanged")]
	[HideInInspector]
	#endregion
	public bool _BindBestScore = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	public virtual void ScoreChanged(int value){}
	
	public virtual void CurrentLevelChanged(PikachuLevel value){}
	
	public virtual void BestScoreChanged(int value){}
	
	public override void Bind()
	{
		// The base Bind runs before these subscriptions. this.PikachuGame casts ViewModelObject,
		// so a PikachuGameViewModel must be assigned already.
		base.Bind();


		if (this._BindScore)
		{
			this.BindProperty(this.PikachuGame._ScoreProperty, this.ScoreChanged);
		}
		if (this._BindCurrentLevel)
		{
			this.BindProperty(this.PikachuGame._CurrentLevelProperty, this.CurrentLevelChanged);
		}
		if (this._BindBestScore)
		{
			this.BindProperty(this.PikachuGame._BestScoreProperty, this.BestScoreChanged);
		}
	}
}
