/*
 * Abstract Unity view for the game table: it holds inspector starting values for the table's size,
 * the linked origin animal, the match way and visibility, copies them into a GameTableViewModel at
 * initialization, and forwards the CheckAnimal, Generate, Clean and Shuffle commands. Its default
 * identifier matches the GameTable name under which PlaySceneManagerBase registers the shared
 * table view model.
 */
using UnityEngine;

[DiagramInfo("PikachuClassic")]
public abstract class GameTableViewBase : ViewBase
{
	
	#region VIEW MODEL PROPERTIES
	
	#region Animals
	#endregion
	#region RowSize
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _RowSize = default(int);
	#region ColumnSize
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _ColumnSize = default(int);
	#region OriginAnimal
	/// <summary>
	/// This is linked as another view in the inspector; InitializeViewModel takes that view's view
	/// model rather than the view itself.
	/// </summary>
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public ViewBase _OriginAnimal = default(ViewBase);
	#region MatchWay
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public ViewBase _MatchWay = default(ViewBase);
	#region Visible
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public bool _Visible = default(bool);
	#endregion VIEW MODEL PROPERTIES
	
	public override string DefaultIdentifier
	{
		get
		{
			return "GameTable";
		}
	}
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(GameTableViewModel);
		}
	}

	public GameTableViewModel GameTable
	{
		get
		{
			return (GameTableViewModel)this.ViewModelObject;
		}
		set
		{
			this.ViewModelObject = value;
		}
	}

	public override ViewModel CreateModel()
	{
		return this.RequestViewModel(GameManager.Container.Resolve<GameTableController>());
	}

	protected override void InitializeViewModel(ViewModel viewModel)
	{
		GameTableViewModel model = (GameTableViewModel)viewModel;

		#region Animals
		#endregion

		#region RowSize
		#endregion
		// RowSize and ColumnSize reach the model as 0 unless they are set in the inspector.
		model.RowSize = this._RowSize; 	
		
		#region ColumnSize
		#endregion
		model.ColumnSize = this._ColumnSize; 	
		
		#region OriginAnimal
		#endregion
		// The null check guards the member access, and as yields null when the linked view holds
		// something other than an AnimalViewModel, so both cases leave OriginAnimal null.
		model.OriginAnimal = this._OriginAnimal == null ? null : this._OriginAnimal.ViewModelObject as AnimalViewModel; 	
		
		#region MatchWay
		#endregion
		model.MatchWay = this._MatchWay == null ? null : this._MatchWay.ViewModelObject as MatchWayViewModel; 	
		
		#region Visible
		#endregion
		model.Visible = this._Visible; 	
		
	}
	
	public virtual void ExecuteCheckAnimal(AnimalViewModel animal)
	{
		this.ExecuteCommand(this.GameTable.CheckAnimal, animal);
	}
	public virtual void ExecuteGenerate(PikachuLevel arg)
	{
		this.ExecuteCommand(this.GameTable.Generate, arg);
	}
	public virtual void ExecuteClean()
	{
		this.ExecuteCommand(this.GameTable.Clean);
	}
	public virtual void ExecuteShuffle()
	{
		this.ExecuteCommand(this.GameTable.Shuffle);
	}
}
