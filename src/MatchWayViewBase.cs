/*
 * Abstract Unity view for a match way: it reports MatchWayViewModel as its type and gets its view
 * models from the resolved MatchWayController.
 */
using UnityEngine;

[DiagramInfo("PikachuClassic")]
public abstract class MatchWayViewBase : ViewBase
{
	
	#region VIEW MODEL PROPERTIES
	
	#region Positions
	#endregion
	#endregion VIEW MODEL PROPERTIES
	
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(MatchWayViewModel);
		}
	}

	public MatchWayViewModel MatchWay
	{
		get
		{
			return (MatchWayViewModel)this.ViewModelObject;
		}
		set
		{
			this.ViewModelObject = value;
		}
	}

	public override ViewModel CreateModel()
	{
		return this.RequestViewModel(GameManager.Container.Resolve<MatchWayController>());
	}

	/// <summary>
	/// There are no inspector values to copy, because this view declares no view-model fields.
	/// </summary>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
	}
}
