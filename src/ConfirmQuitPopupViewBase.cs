/*
 * Popup view over the game view model that calls the overridable QuitGameExecuted whenever the
 * QuitGame command executes, unless _BindQuitGame is cleared; it resolves the same
 * PikachuGameController as its base.
 */
using UnityEngine;

public class ConfirmQuitPopupViewBase: PikachuGameViewBase
{
	#region BindQuitGame
	[UFToggleGroup("QuitGame")]
	[HideInInspector]
	#endregion
	public bool _BindQuitGame = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	
	public virtual void QuitGameExecuted(){}
	
	public override void Bind()
	{
		base.Bind();


		if (this._BindQuitGame)
		{
			this.BindCommandExecuted(this.PikachuGame.QuitGame, this.QuitGameExecuted);
		}
	}
}
