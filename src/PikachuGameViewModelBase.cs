/// <summary>
/// Holds the state of one game as named observable properties: the table, level index and level,
/// hearts, score, best score, time left, game and popup state, and the pause and sound buttons. It
/// also has protected command fields for the game's actions. Each property field stays null until
/// Bind has run.
/// </summary>
[DiagramInfo("PikachuClassic")]
public class PikachuGameViewModelBase : ViewModel
{
    public P<GameTableViewModel> _GameTableProperty;
    public P<int> _LevelIndexProperty;
    public P<PikachuLevel> _CurrentLevelProperty;
    public P<int> _HeartProperty;
    public P<int> _ScoreProperty;
    public P<int> _BestScoreProperty;
    public P<int> _TimeLeftProperty;
    public P<GameState> _GameStateProperty;
    public P<PopupState> _PopupStateProperty;
    public P<CheckButtonViewModel> _PauseButtonProperty;
    public P<CheckButtonViewModel> _SoundButtonProperty;
    protected CommandWithSender<PikachuGameViewModel> _NewGame;
    protected CommandWithSender<PikachuGameViewModel> _GameOver;
    protected CommandWithSenderAndArgument<PikachuGameViewModel, PopupState> _ShowPopup;
    protected CommandWithSender<PikachuGameViewModel> _QuitGame;
    protected CommandWithSender<PikachuGameViewModel> _NextLevel;
    protected CommandWithSender<PikachuGameViewModel> _Pause;
    protected CommandWithSender<PikachuGameViewModel> _Resume;

    /// <summary>
    /// Passes the controller and the initialize flag, which defaults to true, on to the ViewModel
    /// base constructor.
    /// </summary>
    public PikachuGameViewModelBase(PikachuGameControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    public PikachuGameViewModelBase()
    {
    }

    /// <summary>
    /// Calls base.Bind first, then creates each P&lt;T&gt; owned by this view model under the name
    /// given as its second argument. Calling Bind again replaces every property object with a new
    /// one.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        _GameTableProperty = new P<GameTableViewModel>(this, "GameTable");
        _LevelIndexProperty = new P<int>(this, "LevelIndex");
        _CurrentLevelProperty = new P<PikachuLevel>(this, "CurrentLevel");
        _HeartProperty = new P<int>(this, "Heart");
        _ScoreProperty = new P<int>(this, "Score");
        _BestScoreProperty = new P<int>(this, "BestScore");
        _TimeLeftProperty = new P<int>(this, "TimeLeft");
        _GameStateProperty = new P<GameState>(this, "GameState");
        _PopupStateProperty = new P<PopupState>(this, "PopupState");
        _PauseButtonProperty = new P<CheckButtonViewModel>(this, "PauseButton");
        _SoundButtonProperty = new P<CheckButtonViewModel>(this, "SoundButton");
    }
}
