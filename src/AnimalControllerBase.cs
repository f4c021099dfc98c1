/// <summary>
/// Abstract controller for animal view models. CreateEmpty builds an AnimalViewModel tied to this
/// controller, and Initialize hands each view model to the abstract InitializeAnimal that
/// subclasses must implement. Destroy and Check are empty virtual hooks.
/// </summary>
public abstract class AnimalControllerBase : Controller
{
    // Arguments: AnimalViewModel
    public abstract void InitializeAnimal(AnimalViewModel animal);

    [Inject("PikachuGame")]
	public PikachuGameViewModel PikachuGame { get; set; }

	[Inject("GameTable")]
	public GameTableViewModel GameTable { get; set; }

	[Inject]
	public GameTableController GameTableController { get; set; }

    public override ViewModel CreateEmpty()
    {
        return new AnimalViewModel(this);
    }

    public virtual AnimalViewModel CreateAnimal()
    {
        // The cast throws InvalidCastException if Create returns a view model of any other type.
        return (AnimalViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeAnimal((AnimalViewModel)viewModel);
    }

    // Arguments: none
    //Destroy
    public virtual void Destroy(AnimalViewModel animal)
    {
    }

    // Arguments: none
	// request to check animal
    //Check
    public virtual void Check(AnimalViewModel animal)
    {
    }
}
