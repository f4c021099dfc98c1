/// <summary>
/// Base for the board controller, with the shared game and table view models and the peer
/// controllers injected.
/// </summary>
public abstract class GameTableControllerBase : Controller
{
    // Arguments: GameTableViewModel
    public abstract void InitializeGameTable(GameTableViewModel gameTable);

    /// <summary>
    /// Both view models are resolved by these exact names, so they must be registered under
    /// "PikachuGame" and "GameTable".
    /// </summary>
    [Inject("PikachuGame")]
	public PikachuGameViewModel PikachuGame { get; set; }

	[Inject("GameTable")]
	public GameTableViewModel GameTable { get; set; }

	[Inject]
	public PikachuGameController PikachuGameController { get; set; }

	[Inject]
	public AnimalController AnimalController { get; set; }

	[Inject]
	public MatchWayController MatchWayController { get; set; }

    public override ViewModel CreateEmpty()
    {
        // The cast in CreateGameTable relies on this returning a GameTableViewModel.
        return new GameTableViewModel(this);
    }

    public virtual GameTableViewModel CreateGameTable()
    {
        return (GameTableViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        // Passes the view model on to the subclass's InitializeGameTable, and throws if it is not
        // a GameTableViewModel.
        InitializeGameTable((GameTableViewModel)viewModel);
    }

    //arg AnimalViewModel // request check animal
    //CheckAnimal
    public virtual void CheckAnimal(GameTableViewModel gameTable, AnimalViewModel arg)
    {
    }

    //arg PikachuLevel // request generate game table
    //Generate
    public virtual void Generate(GameTableViewModel gameTable, PikachuLevel arg)
    {
    }

    // Arguments: none // request clean game table
    //Clean
    public virtual void Clean(GameTableViewModel gameTable)
    {
    }

    // Arguments: none // request shuffe all animal
    //Shuffle
    public virtual void Shuffle(GameTableViewModel gameTable)
    {
    }
}
