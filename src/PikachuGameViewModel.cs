#region Preamble

// ReSharper disable LoopCanBeConvertedToQuery

#endregion

#region Using

using System.Collections.Generic;

using UnityEngine;

#endregion

/// <summary>
/// Game-level view model. Each state value lives in a P&lt;T&gt; field that is exposed twice: as
/// the observable for binding, and as a plain property that reads and writes its Value. Commands
/// are built from the controller in WireCommands, and the remaining overrides enumerate members for
/// serialization and for the property and command lists.
/// </summary>
public class PikachuGameViewModel : PikachuGameViewModelBase
{
	#region Constructors and Destructors

	/// <summary>
	/// Forwards the controller and the initialize flag unchanged to the generated base.
	/// </summary>
	public PikachuGameViewModel(PikachuGameControllerBase controller, bool initialize = true) : base
	                                                                                                  (
	                                                                                                   controller,
	                                                                                                   initialize
	                                                                                                  ) { }

	public PikachuGameViewModel() { }

	#endregion

	#region Properties

	/// <summary>
	/// Returns the observable itself, so views can subscribe to changes. The plain GameTable
	/// property below only reads or writes the current value.
	/// </summary>
	public virtual P<GameTableViewModel> GameTableProperty
	{
		get { return this._GameTableProperty; }
	}

	public virtual GameTableViewModel GameTable
	{
		get { return this._GameTableProperty.Value; }
		// Setting a table also points its ParentPikachuGame back at this model. Assigning null
		// only clears the value and leaves the previous table's parent link unchanged.
		set
		{
			this._GameTableProperty.Value = value;
			if (value != null)
				value.ParentPikachuGame = this;
		}
	}

	/// <summary>
	/// Stored separately from CurrentLevel; setting one here does not change the other.
	/// </summary>
	public virtual P<int> LevelIndexProperty
	{
		get { return this._LevelIndexProperty; }
	}

	public virtual int LevelIndex
	{
		get { return this._LevelIndexProperty.Value; }
		set { this._LevelIndexProperty.Value = value; }
	}

	public virtual P<PikachuLevel> CurrentLevelProperty
	{
		get { return this._CurrentLevelProperty; }
	}

	public virtual PikachuLevel CurrentLevel
	{
		get { return this._CurrentLevelProperty.Value; }
		set { this._CurrentLevelProperty.Value = value; }
	}

	public virtual P<int> HeartProperty
	{
		get { return this._HeartProperty; }
	}

	public virtual int Heart
	{
		get { return this._HeartProperty.Value; }
		set { this._HeartProperty.Value = value; }
	}

	public virtual P<int> ScoreProperty
	{
		get { return this._ScoreProperty; }
	}

	public virtual int Score
	{
		get { return this._ScoreProperty.Value; }
		set { this._ScoreProperty.Value = value; }
	}

	public virtual P<int> BestScoreProperty
	{
		get { return this._BestScoreProperty; }
	}

	public virtual int BestScore
	{
		get { return this._BestScoreProperty.Value; }
		set { this._BestScoreProperty.Value = value; }
	}

	public virtual P<int> TimeLeftProperty
	{
		get { return this._TimeLeftProperty; }
	}

	public virtual int TimeLeft
	{
		get { return this._TimeLeftProperty.Value; }
		set { this._TimeLeftProperty.Value = value; }
	}

	public virtual P<GameState> GameStateProperty
	{
		get { return this._GameStateProperty; }
	}

	public virtual GameState GameState
	{
		get { return this._GameStateProperty.Value; }
		set { this._GameStateProperty.Value = value; }
	}

	public virtual P<PopupState> PopupStateProperty
	{
		get { return this._PopupStateProperty; }
	}

	public virtual PopupState PopupState
	{
		get { return this._PopupStateProperty.Value; }
		set { this._PopupStateProperty.Value = value; }
	}

	public virtual P<CheckButtonViewModel> PauseButtonProperty
	{
		get { return this._PauseButtonProperty; }
	}

	public virtual CheckButtonViewModel PauseButton
	{
		get { return this._PauseButtonProperty.Value; }
		// Follows the same back-link rule as GameTable, and SoundButton below does the same.
		set
		{
			this._PauseButtonProperty.Value = value;
			if (value != null)
				value.ParentPikachuGame = this;
		}
	}

	public virtual P<CheckButtonViewModel> SoundButtonProperty
	{
		get { return this._SoundButtonProperty; }
	}

	public virtual CheckButtonViewModel SoundButton
	{
		get { return this._SoundButtonProperty.Value; }
		set
		{
			this._SoundButtonProperty.Value = value;
			if (value != null)
				value.ParentPikachuGame = this;
		}
	}

	/// <summary>
	/// Command properties have setters so that WireCommands can assign them. Each one wraps this
	/// model as the sender around a controller method.
	/// </summary>
	public virtual CommandWithSender<PikachuGameViewModel> NewGame
	{
		get { return this._NewGame; }
		set { this._NewGame = value; }
	}

	public virtual CommandWithSender<PikachuGameViewModel> GameOver
	{
		get { return this._GameOver; }
		set { this._GameOver = value; }
	}

	public virtual CommandWithSenderAndArgument<PikachuGameViewModel, PopupState> ShowPopup
	{
		get { return this._ShowPopup; }
		set { this._ShowPopup = value; }
	}

	public virtual CommandWithSender<PikachuGameViewModel> QuitGame
	{
		get { return this._QuitGame; }
		set { this._QuitGame = value; }
	}

	public virtual CommandWithSender<PikachuGameViewModel> NextLevel
	{
		get { return this._NextLevel; }
		set { this._NextLevel = value; }
	}

	public virtual CommandWithSender<PikachuGameViewModel> Pause
	{
		get { return this._Pause; }
		set { this._Pause = value; }
	}

	public virtual CommandWithSender<PikachuGameViewModel> Resume
	{
		get { return this._Resume; }
		set { this._Resume = value; }
	}

	#endregion

	#region Other Methods

	protected override void WireCommands(Controller controller)
	{
		// The controller must be a PikachuGameControllerBase. Any other type makes the cast yield
		// null, and building the first command then fails.
		PikachuGameControllerBase pikachuGameController = controller as PikachuGameControllerBase;
		this.NewGame = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.NewGame);
		this.GameOver = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.GameOver);
		this.ShowPopup = new CommandWithSenderAndArgument<PikachuGameViewModel, PopupState>(this, pikachuGameController.ShowPopup);
		this.QuitGame = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.QuitGame);
		this.NextLevel = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.NextLevel);
		this.Pause = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.Pause);
		this.Resume = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.Resume);
	}

	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Child view models are written only for deep serialization. The scalar values are always
		// written.
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("GameTable", this.GameTable);
		}
		stream.SerializeInt("LevelIndex", this.LevelIndex);
		stream.SerializeInt("Heart", this.Heart);
		stream.SerializeInt("Score", this.Score);
		stream.SerializeInt("BestScore", this.BestScore);
		stream.SerializeInt("TimeLeft", this.TimeLeft);
		// Enums are stored as their int values, so reordering the members of GameState or
		// PopupState changes what saved data means.
		stream.SerializeInt("GameState", (int)this.GameState);
		stream.SerializeInt("PopupState", (int)this.PopupState);
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("PauseButton", this.PauseButton);
		}
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("SoundButton", this.SoundButton);
		}
	}

	/// <summary>
	/// Reads the same keys that Write produces. Child models are read only under DeepSerialize, and
	/// assigning them through the properties restores their parent back-links.
	/// </summary>
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		if (stream.DeepSerialize)
		{
			this.GameTable = stream.DeserializeObject<GameTableViewModel>("GameTable");
		}
		this.LevelIndex = stream.DeserializeInt("LevelIndex");
		this.Heart = stream.DeserializeInt("Heart");
		this.Score = stream.DeserializeInt("Score");
		this.BestScore = stream.DeserializeInt("BestScore");
		this.TimeLeft = stream.DeserializeInt("TimeLeft");
		// An int with no matching enum member still casts without error and yields an unnamed
		// value.
		this.GameState = (GameState)stream.DeserializeInt("GameState");
		this.PopupState = (PopupState)stream.DeserializeInt("PopupState");
		if (stream.DeepSerialize)
		{
			this.PauseButton = stream.DeserializeObject<CheckButtonViewModel>("PauseButton");
		}
		if (stream.DeepSerialize)
		{
			this.SoundButton = stream.DeserializeObject<CheckButtonViewModel>("SoundButton");
		}
	}

	/// <summary>
	/// Adds nothing to the base unbinding.
	/// </summary>
	public override void Unbind() { base.Unbind(); }

	/// <summary>
	/// Registers each property after the base ones. The second flag is set only for the three
	/// view-model-valued properties, and the fourth only for the two enum properties.
	/// </summary>
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_GameTableProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LevelIndexProperty, false, false, false, false));
		// Listed like the others, though Write and Read leave CurrentLevel out, so it keeps its
		// prior value across Read.
		list.Add(new ViewModelPropertyInfo(_CurrentLevelProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_HeartProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ScoreProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BestScoreProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_TimeLeftProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_GameStateProperty, false, false, true, false));
		list.Add(new ViewModelPropertyInfo(_PopupStateProperty, false, false, true, false));
		list.Add(new ViewModelPropertyInfo(_PauseButtonProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_SoundButtonProperty, true, false, false, false));
	}

	/// <summary>
	/// ParameterType void marks a command that takes no argument. Only ShowPopup takes one, a
	/// PopupState, which matches its CommandWithSenderAndArgument type.
	/// </summary>
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("NewGame", NewGame) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("GameOver", GameOver) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("ShowPopup", ShowPopup) { ParameterType = typeof(PopupState) });
		list.Add(new ViewModelCommandInfo("QuitGame", QuitGame) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("NextLevel", NextLevel) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("Pause", Pause) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("Resume", Resume) { ParameterType = typeof(void) });
	}

	#endregion
}
