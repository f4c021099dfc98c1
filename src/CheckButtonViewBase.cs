/*
 * Abstract Unity view for a check button: it seeds IsChecked from the inspector into a
 * CheckButtonViewModel requested from the resolved CheckButtonController, and forwards Toggle as a
 * command.
 */
using UnityEngine;

[DiagramInfo("PikachuClassic")]
public abstract class CheckButtonViewBase : ViewBase
{
	
	#region VIEW MODEL PROPERTIES
	
	#region IsChecked
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public bool _IsChecked = default(bool);
	#endregion VIEW MODEL PROPERTIES
	
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(CheckButtonViewModel);
		}
	}

	public CheckButtonViewModel CheckButton
	{
		get
		{
			// This is a direct cast, so a view model of the wrong type throws rather than
			// returning null.
			return (CheckButtonViewModel)this.ViewModelObject;
		}
		set
		{
			this.ViewModelObject = value;
		}
	}

	public override ViewModel CreateModel()
	{
		return this.RequestViewModel(GameManager.Container.Resolve<CheckButtonController>());
	}

	protected override void InitializeViewModel(ViewModel viewModel)
	{
		CheckButtonViewModel model = (CheckButtonViewModel)viewModel;

		#region IsChecked
		#endregion
		model.IsChecked = this._IsChecked; 	
		
	}
	
	public virtual void ExecuteToggle()
	{
		this.ExecuteCommand(this.CheckButton.Toggle);
	}
}
