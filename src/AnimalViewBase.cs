/*
 * Abstract Unity view base for an animal: it holds the starting values set in the inspector,
 * copies them into an AnimalViewModel when the view model is initialized, and forwards the Destroy
 * and Check commands. The view model is requested through the AnimalController resolved from
 * GameManager.Container.
 */
using UnityEngine;

[DiagramInfo("PikachuClassic")]
public abstract class AnimalViewBase : ViewBase
{
	
	#region VIEW MODEL PROPERTIES
	
	#region Position
	#endregion
	#region Checked
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public bool _Checked = default(bool);
	#region IsLive
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public bool _IsLive = default(bool);
	#region TypeCode
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _TypeCode = default(int);
	#endregion VIEW MODEL PROPERTIES
	
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(AnimalViewModel);
		}
	}

	public AnimalViewModel Animal
	{
		get
		{
			// This is a direct cast, so a view model of another type throws InvalidCastException,
			// while null passes through as null.
			return (AnimalViewModel)this.ViewModelObject;
		}
		set
		{
			this.ViewModelObject = value;
		}
	}

	public override ViewModel CreateModel()
	{
		return this.RequestViewModel(GameManager.Container.Resolve<AnimalController>());
	}

	protected override void InitializeViewModel(ViewModel viewModel)
	{
		AnimalViewModel model = (AnimalViewModel)viewModel;

		#region Position
		#endregion

		#region Checked
		#endregion
		// The values are copied once, at initialization; later inspector edits do not reach the
		// model through this method.
		model.Checked = this._Checked; 	
		
		#region IsLive
		#endregion
		model.IsLive = this._IsLive; 	
		
		#region TypeCode
		#endregion
		model.TypeCode = this._TypeCode; 	
		
	}
	
	public virtual void ExecuteDestroy()
	{
		this.ExecuteCommand(this.Animal.Destroy);
	}
	public virtual void ExecuteCheck()
	{
		this.ExecuteCommand(this.Animal.Check);
	}
}
