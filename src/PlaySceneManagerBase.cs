/*
 * Scene manager that owns the play scene's five controllers and its two shared view models,
 * creating each one lazily on first read. In Setup it registers them with the container, runs
 * injection, and then initializes the game and table view models through their controllers.
 * Reading a view model property also reads its controller property, so either order of access
 * yields one instance of each.
 */
using UnityEngine;

public class PlaySceneManagerBase: SceneManager
{
	private PikachuGameViewModel _PikachuGame;
	[Inject ("PikachuGame")]
	public virtual PikachuGameViewModel PikachuGame 
	{
		get
		{
			// The instance is created once and cached; assigning null through the setter makes the
			// next read build a new one.
			if (_PikachuGame == null){
				// Reading PikachuGameController here creates that controller first if none exists
				// yet.
				_PikachuGame  = CreateInstanceViewModel<PikachuGameViewModel>(PikachuGameController, "PikachuGame");
			}	
			return _PikachuGame;
		}
		set
		{
			_PikachuGame = value;
		}
	}
	private GameTableViewModel _GameTable;
	[Inject ("GameTable")]
	public virtual GameTableViewModel GameTable 
	{
		get
		{
			if (_GameTable == null){
				_GameTable  = CreateInstanceViewModel<GameTableViewModel>(GameTableController, "GameTable");
			}	
			return _GameTable;
		}
		set
		{
			_GameTable = value;
		}
	}
	PikachuGameController _PikachuGameController;
	[Inject ()]
	public virtual PikachuGameController PikachuGameController 
	{
		get
		{
			if (_PikachuGameController == null){
				// Each controller receives this manager's Container through the object
				// initializer.
				_PikachuGameController  = new PikachuGameController(){Container=Container};
			}	
			return _PikachuGameController;
		}
		set
		{
			_PikachuGameController = value;
		}
	}
	CheckButtonController _CheckButtonController;
	[Inject ()]
	public virtual CheckButtonController CheckButtonController 
	{
		get
		{
			if (_CheckButtonController == null){
				_CheckButtonController  = new CheckButtonController(){Container=Container};
			}	
			return _CheckButtonController;
		}
		set
		{
			_CheckButtonController = value;
		}
	}
	AnimalController _AnimalController;
	[Inject ()]
	public virtual AnimalController AnimalController 
	{
		get
		{
			if (_AnimalController == null){
				_AnimalController  = new AnimalController(){Container=Container};
			}	
			return _AnimalController;
		}
		set
		{
			_AnimalController = value;
		}
	}
	GameTableController _GameTableController;
	[Inject ()]
	public virtual GameTableController GameTableController 
	{
		get
		{
			if (_GameTableController == null){
				_GameTableController  = new GameTableController(){Container=Container};
			}	
			return _GameTableController;
		}
		set
		{
			_GameTableController = value;
		}
	}
	MatchWayController _MatchWayController;
	[Inject ()]
	public virtual MatchWayController MatchWayController 
	{
		get
		{
			if (_MatchWayController == null){
				_MatchWayController  = new MatchWayController(){Container=Container};
			}	
			return _MatchWayController;
		}
		set
		{
			_MatchWayController = value;
		}
	}
	public PlaySceneManagerSettings _PlaySceneManagerSettings = new PlaySceneManagerSettings();

	public override void Setup()
	{
		base.Setup();
		// The view models are registered under the same names used by the Inject attributes and by
		// the views' DefaultIdentifier values.
		Container.RegisterViewModel(this.PikachuGame, "PikachuGame");
		Container.RegisterViewModel(this.GameTable, "GameTable");
		Container.RegisterController(this.PikachuGameController);
		Container.RegisterController(this.CheckButtonController);
		Container.RegisterController(this.AnimalController);
		Container.RegisterController(this.GameTableController);
		Container.RegisterController(this.MatchWayController);
		// Injection runs only after every registration above has been made, and the two Initialize
		// calls follow it.
		Container.InjectAll();
		PikachuGameController.Initialize(PikachuGame);
		GameTableController.Initialize(GameTable);
	}

	public override void Initialize()
	{
		base.Initialize();
	}
}
