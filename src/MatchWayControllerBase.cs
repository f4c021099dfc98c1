/// <summary>
/// Abstract controller for match-way view models. CreateEmpty builds a MatchWayViewModel tied to
/// this controller, and the abstract InitializeMatchWay is where subclasses set one up.
/// </summary>
public abstract class MatchWayControllerBase : Controller
{
    // Arguments: MatchWayViewModel
    public abstract void InitializeMatchWay(MatchWayViewModel matchWay);

    [Inject("PikachuGame")]
	public PikachuGameViewModel PikachuGame { get; set; }

	[Inject("GameTable")]
	public GameTableViewModel GameTable { get; set; }

	[Inject]
	public GameTableController GameTableController { get; set; }

    public override ViewModel CreateEmpty()
    {
        return new MatchWayViewModel(this);
    }

    public virtual MatchWayViewModel CreateMatchWay()
    {
        return (MatchWayViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        // A view model of any other type makes this cast throw before InitializeMatchWay runs.
        InitializeMatchWay((MatchWayViewModel)viewModel);
    }
}
