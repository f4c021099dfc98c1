/*
 * Abstract Unity view for the main game. Its inspector fields hold starting values for the linked
 * table and buttons, the level, lives, scores, time left, game state and popup state, and
 * InitializeViewModel copies them into a PikachuGameViewModel obtained through the resolved
 * PikachuGameController. It also forwards the game's commands, NewGame through Resume. Its
 * identifier is PikachuGame, the name under which PlaySceneManagerBase registers the shared game
 * view model. The HUD, the popups and the main game view in this program derive from it and share
 * that model.
 */
using UnityEngine;

[DiagramInfo("PikachuClassic")]
public abstract class PikachuGameViewBase : ViewBase
{
	
	#region VIEW MODEL PROPERTIES
	
	#region GameTable
	/// <summary>
	/// These fields are linked views: InitializeViewModel reads each one's view model rather than
	/// storing the view.
	/// </summary>
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public ViewBase _GameTable = default(ViewBase);
	#region LevelIndex
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _LevelIndex = default(int);
	#region Heart
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _Heart = default(int);
	#region Score
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _Score = default(int);
	#region BestScore
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _BestScore = default(int);
	#region TimeLeft
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public int _TimeLeft = default(int);
	#region GameState
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public GameState _GameState = default(GameState);
	#region PopupState
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public PopupState _PopupState = default(PopupState);
	#region PauseButton
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public ViewBase _PauseButton = default(ViewBase);
	#region SoundButton
	[UFGroup("View Model Properties")]
	[HideInInspector]
	#endregion
	public ViewBase _SoundButton = default(ViewBase);
	#endregion VIEW MODEL PROPERTIES
	
	public override string DefaultIdentifier
	{
		get
		{
			return "PikachuGame";
		}
	}
	public override System.Type ViewModelType
	{
		get
		{
			return typeof(PikachuGameViewModel);
		}
	}

	public PikachuGameViewModel PikachuGame
	{
		get
		{
			// This is a direct cast. The subclass Bind methods read their properties through it,
			// so a view model of another type fails there with InvalidCastException.
			return (PikachuGameViewModel)this.ViewModelObject;
		}
		set
		{
			this.ViewModelObject = value;
		}
	}

	public override ViewModel CreateModel()
	{
		return this.RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}

	protected override void InitializeViewModel(ViewModel viewModel)
	{
		PikachuGameViewModel model = (PikachuGameViewModel)viewModel;

		#region GameTable
		#endregion
		// A null link and a linked view holding another view model type both leave GameTable null,
		// because as yields null on a mismatch.
		model.GameTable = this._GameTable == null ? null : this._GameTable.ViewModelObject as GameTableViewModel; 	
		
		#region LevelIndex
		#endregion
		model.LevelIndex = this._LevelIndex; 	

		#region Heart
		#endregion
		model.Heart = this._Heart; 	

		#region Score
		#endregion
		model.Score = this._Score; 	

		#region BestScore
		#endregion
		model.BestScore = this._BestScore; 	

		#region TimeLeft
		#endregion
		model.TimeLeft = this._TimeLeft; 	

		#region GameState
		#endregion
		// GameState and PopupState start at their enum default, the value 0, unless they are set
		// in the inspector.
		model.GameState = this._GameState; 	

		#region PopupState
		#endregion
		model.PopupState = this._PopupState; 	
		
		#region PauseButton
		#endregion
		// Both buttons expect a CheckButtonViewModel, and the same null-or-mismatch rule applies
		// to each.
		model.PauseButton = this._PauseButton == null ? null : this._PauseButton.ViewModelObject as CheckButtonViewModel; 	
		
		#region SoundButton
		#endregion
		model.SoundButton = this._SoundButton == null ? null : this._SoundButton.ViewModelObject as CheckButtonViewModel; 	
		
	}
	
	public virtual void ExecuteNewGame()
	{
		this.ExecuteCommand(this.PikachuGame.NewGame);
	}
	public virtual void ExecuteGameOver()
	{
		this.ExecuteCommand(this.PikachuGame.GameOver);
	}
	public virtual void ExecuteShowPopup(PopupState arg)
	{
		this.ExecuteCommand(this.PikachuGame.ShowPopup, arg);
	}
	public virtual void ExecuteQuitGame()
	{
		this.ExecuteCommand(this.PikachuGame.QuitGame);
	}
	public virtual void ExecuteNextLevel()
	{
		this.ExecuteCommand(this.PikachuGame.NextLevel);
	}
	public virtual void ExecutePause()
	{
		this.ExecuteCommand(this.PikachuGame.Pause);
	}
	public virtual void ExecuteResume()
	{
		this.ExecuteCommand(this.PikachuGame.Resume);
	}
}
