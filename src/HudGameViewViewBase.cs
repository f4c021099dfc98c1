/*
 * In-game HUD view over the game view model that connects Score, CurrentLevel, TimeLeft, Heart and
 * BestScore to empty, overridable handlers during Bind. Each connection has an inspector flag that
 * defaults to true, and clearing one skips only that binding.
 */
using UnityEngine;

public class HudGameViewViewBase: PikachuGameViewBase
{
	#region BindScore
	/// <summary>
	/// The string in UFRequireInstanceMethod matches the handler's name, so renaming a handler
	/// means changing this string as well.
	/// </summary>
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
	#region BindTimeLeft
	[UFToggleGroup("TimeLeft")]
	[UFRequireInstanceMethod("TimeLeftChanged")]
	[HideInInspector]
	#endregion
	public bool _BindTimeLeft = true;
	#region BindHeart
	[UFToggleGroup("Heart")]
	[UFRequireInstanceMethod("HeartChanged")]
	[HideInInspector]
	#endregion
	public bool _BindHeart = true;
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
	
	public virtual void TimeLeftChanged(int value){}
	
	public virtual void HeartChanged(int value){}
	
	public virtual void BestScoreChanged(int value){}
	
	public override void Bind()
	{
		// The base binding runs first. Every property below is read through this.PikachuGame,
		// which casts ViewModelObject and so needs a PikachuGameViewModel to be in place.
		base.Bind();


		if (this._BindScore)
		{
			this.BindProperty(this.PikachuGame._ScoreProperty, this.ScoreChanged);
		}
		if (this._BindCurrentLevel)
		{
			this.BindProperty(this.PikachuGame._CurrentLevelProperty, this.CurrentLevelChanged);
		}
		if (this._BindTimeLeft)
		{
			this.BindProperty(this.PikachuGame._TimeLeftProperty, this.TimeLeftChanged);
		}
		if (this._BindHeart)
		{
			this.BindProperty(this.PikachuGame._HeartProperty, this.HeartChanged);
		}
		if (this._BindBestScore)
		{
			this.BindProperty(this.PikachuGame._BestScoreProperty, this.BestScoreChanged);
		}
	}
}
