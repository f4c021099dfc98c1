/*
 * Concrete table view that mirrors the table's Animals collection as child views and connects
 * Visible to an overridable handler, each behind an inspector toggle.
 */
using UnityEngine;

public class GameTableViewViewBase: GameTableViewBase
{
	#region AnimalsSceneFirst
	[UFGroup("Animals")]
	[HideInInspector]
	#endregion
	public bool _AnimalsSceneFirst = false;
	#region AnimalsContainer
	[UFGroup("Animals")]
	[HideInInspector]
	#endregion
	public Transform _AnimalsContainer = null;
	#region BindAnimals
	[UFToggleGroup("Animals")]
	[HideInInspector]
	#endregion
	public bool _BindAnimals = true;
	#region BindVisible
	[UFToggleGroup("Visible")]
	[UFRequireInstanceMethod("VisibleChanged")]
	[HideInInspector]
	#endregion
	public bool _BindVisible = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<GameTableController>());
	}
	
	/// <summary>
	/// The default factory instantiates a view for the given view model; override it to choose a
	/// different view for each animal.
	/// </summary>
	public virtual ViewBase CreateAnimalsView(AnimalViewModel item)
	{
		return InstantiateView(item);
	}

	/// <summary>
	/// These empty hooks are passed to BindToViewCollection for added and removed animal views.
	/// </summary>
	public virtual void AnimalsAdded(ViewBase item)
	{
	}

	public virtual void AnimalsRemoved(ViewBase item)
	{
	}
	
	public virtual void VisibleChanged(bool value){}
	
	public override void Bind()
	{
		base.Bind();

		if (this._BindAnimals)
		{
			this.BindToViewCollection(this.GameTable._AnimalsProperty
				                          , viewModel => {
					// Because of the as cast, a collection item that is not an AnimalViewModel
					// reaches CreateAnimalsView as null.
					return this.CreateAnimalsView (viewModel as AnimalViewModel);
				}
			, this.AnimalsAdded
			, this.AnimalsRemoved
			, this._AnimalsContainer
			, this._AnimalsSceneFirst);
		}
		if (this._BindVisible)
		{
			this.BindProperty(this.GameTable._VisibleProperty, this.VisibleChanged);
		}
	}
}
