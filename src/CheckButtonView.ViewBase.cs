/*
 * Supplies a view model built by the container-resolved CheckButtonController and, while
 * _BindIsChecked stays true, forwards each change of CheckButton's checked state to
 * IsCheckedChanged, an empty virtual hook that subclasses override.
 */
using UnityEngine;
using UnityEngine.UI;


public class CheckButtonViewViewBase : CheckButtonViewBase
{
#pragma warning disable 414
#pragma warning restore 414

	[UFToggleGroup("IsChecked")]
	[HideInInspector]
	[UFRequireInstanceMethod("IsCheckedChanged")]
	public bool _BindIsChecked = true;


// Constructors
	public CheckButtonViewViewBase ()
	{
	}



// Public methods
	public override ViewModel CreateModel ()
	{
		return RequestViewModel(GameManager.Container.Resolve<CheckButtonController>());
	}



// Binding callbacks [UFBindings]
	public virtual void IsCheckedChanged (bool value)
	{
	}



// Public methods, UFBindings
	public override void Bind ()
	{
		base.Bind();
		// With this flag false, IsCheckedChanged is never called from here.
		if (_BindIsChecked) {
			ViewBindings.BindProperty(this, CheckButton._IsCheckedProperty, IsCheckedChanged, true);
		}
	}
}
