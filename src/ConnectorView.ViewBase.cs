/*
 * Supplies a view model built by the container-resolved GameTableController and, while
 * _BindMatchWay stays true, forwards each new MatchWay value of GameTable to MatchWayChanged, an
 * empty virtual hook that subclasses override.
 */
using UnityEngine;
using UnityEngine.UI;


public class ConnectorViewViewBase : GameTableViewBase
{
#pragma warning disable 414
#pragma warning restore 414

	[UFToggleGroup("MatchWay")]
	[HideInInspector]
	public bool _BindMatchWay = true;


// Constructors
	public ConnectorViewViewBase ()
	{
	}



// Public methods
	public override ViewModel CreateModel ()
	{
		return RequestViewModel(GameManager.Container.Resolve<GameTableController>());
	}



// Binding callbacks [UFBindings]
	public virtual void MatchWayChanged (MatchWayViewModel value)
	{
	}



// Public methods, UFBindings
	public override void Bind ()
	{
		base.Bind();
		// The base class bindings are set up first; this flag only adds or skips the MatchWay
		// binding.
		if (_BindMatchWay) {
			ViewBindings.BindProperty(this, GameTable._MatchWayProperty, MatchWayChanged, true);
		}
	}
}
