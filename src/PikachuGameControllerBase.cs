/// <summary>
/// Base for game flow: new game, pause, resume, next level, popups and game over; every command
/// handler is an empty virtual here.
/// </summary>
public abstract class PikachuGameControllerBase : Controller
{
    // Arguments: PikachuGameViewModel
    public abstract void InitializePikachuGame(PikachuGameViewModel pikachuGame);

    /// <summary>
    /// Same named instances as the other controllers inject, so all of them share one game and one
    /// table.
    /// </summary>
    [Inject("PikachuGame")]
	public PikachuGameViewModel PikachuGame { get; set; }

	[Inject("GameTable")]
	public GameTableViewModel GameTable { get; set; }

	[Inject]
	public GameTableController GameTableController { get; set; }

	[Inject]
	public CheckButtonController CheckButtonController { get; set; }

    public override ViewModel CreateEmpty()
    {
        // Create depends on this returning PikachuGameViewModel for the cast in CreatePikachuGame.
        return new PikachuGameViewModel(this);
    }

    public virtual PikachuGameViewModel CreatePikachuGame()
    {
        return (PikachuGameViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        // Throws if handed a view model of another type.
        InitializePikachuGame((PikachuGameViewModel)viewModel);
    }

    // Arguments: none // start new game
    //NewGame
    public virtual void NewGame(PikachuGameViewModel pikachuGame)
    {
    }

    // Arguments: none // request end game
    //GameOver
    public virtual void GameOver(PikachuGameViewModel pikachuGame)
    {
    }

    //arg PopupState // Show a popup
    //ShowPopup
    public virtual void ShowPopup(PikachuGameViewModel pikachuGame, PopupState arg)
    {
    }

    // Arguments: none // quit current game
    //QuitGame
    public virtual void QuitGame(PikachuGameViewModel pikachuGame)
    {
    }

    // Arguments: none // request next level
    //NextLevel
    public virtual void NextLevel(PikachuGameViewModel pikachuGame)
    {
    }

    // Arguments: none // pause game
    //Pause
    public virtual void Pause(PikachuGameViewModel pikachuGame)
    {
    }

    // Arguments: none // resume game
    //Resume
    public virtual void Resume(PikachuGameViewModel pikachuGame)
    {
    }
}
