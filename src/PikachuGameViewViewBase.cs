/*
 * Main game view that connects GameState and PopupState changes to empty, overridable handlers
 * during Bind, each behind an inspector toggle.
 */
using UnityEngine;

public class PikachuGameViewViewBase: PikachuGameViewBase
{
	#region BindGameState
	[UFToggleGroup("GameState")]
	[UFRequireInstanceMethod("GameStateChanged")]
	[HideInInspector]
	#endregion
	public bool _BindGameState = true;
	#region BindPopupState
	[UFToggleGroup("PopupState")]
	[UFRequireInstanceMethod("PopupStateChanged")]
	[HideInInspector]
	#endregion
	public bool _BindPopupState = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	public virtual void GameStateChanged(GameState value){}
	
	public virtual void PopupStateChanged(PopupState value){}
	
	public override void Bind()
	{
		base.Bind();


		// Clearing _BindGameState or _BindPopupState skips only that subscription; the other one
		// and the base bindings still run.
		if (this._BindGameState)
		{
			this.BindProperty(this.PikachuGame._GameStateProperty, this.GameStateChanged);
		}
		if (this._BindPopupState)
		{
			this.BindProperty(this.PikachuGame._PopupStateProperty, this.PopupStateChanged);
		}
	}
}
