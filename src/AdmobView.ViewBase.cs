/*
 * Supplies a view model built by the container-resolved PikachuGameController and, while
 * _BindGameState stays true, forwards each change of PikachuGame's game state to GameStateChanged,
 * an empty virtual hook that subclasses override.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdmobViewViewBase : PikachuGameViewBase
{
#pragma warning disable 414
#pragma warning restore 414

	[UFToggleGroup("GameState")]
	[HideInInspector]
	[UFRequireInstanceMethod("GameStateChanged")]
	public bool _BindGameState = true;


// Constructors
	public AdmobViewViewBase ()
	{
	}



// Public methods
	public override ViewModel CreateModel ()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}



// Binding callbacks [UFBindings]
	public virtual void GameStateChanged (GameState value)
	{
	}



// Public methods, UFBindings
	public override void Bind ()
	{
		base.Bind();
		// With this flag false, GameStateChanged is never called from here.
		if (_BindGameState) {
			ViewBindings.BindProperty(this, PikachuGame._GameStateProperty, GameStateChanged, true);
		}
	}
}
