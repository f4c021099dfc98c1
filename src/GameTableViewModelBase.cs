/*
 * Holds the board view model's property objects and command fields, which the derived
 * GameTableViewModel exposes through typed properties and fills through WireCommands. Bind creates
 * the property objects and hooks a change handler on the animal collection that keeps each added
 * animal's ParentGameTable pointing at this table.
 */
#region Preamble

using System.Collections.Specialized;
using System.Linq;

#endregion

[DiagramInfo("PikachuClassic")]
public class GameTableViewModelBase : ViewModel
{
	#region Constructors and Destructors

	public GameTableViewModelBase(GameTableControllerBase controller, bool initialize = true) : base(controller, initialize) {}

	public GameTableViewModelBase() {}

	#endregion

	#region Other Methods

	/// <summary>
	/// The property objects are made here, not in the constructor, so they are null until Bind has
	/// run. Every animal added to Animals gets this table as its ParentGameTable.
	/// </summary>
	public override void Bind()
	{
		// base.Bind runs first, before this class makes its own property objects.
		base.Bind();
		this._AnimalsProperty = new ModelCollection<AnimalViewModel>(this, "Animals");
		// The handler is attached before any animal can be added, so no animal misses its parent
		// link.
		this._AnimalsProperty.CollectionChanged += AnimalsCollectionChanged;
		this._RowSizeProperty = new P<int>(this, "RowSize");
		this._ColumnSizeProperty = new P<int>(this, "ColumnSize");
		this._OriginAnimalProperty = new P<AnimalViewModel>(this, "OriginAnimal");
		this._MatchWayProperty = new P<MatchWayViewModel>(this, "MatchWay");
		this._VisibleProperty = new P<bool>(this, "Visible");
	}

	private void AnimalsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
	{
		// Changes that add nothing, such as a remove or a clear, carry no new items; removed
		// animals keep whatever ParentGameTable they had.
		if (args.NewItems == null) return;
		foreach (AnimalViewModel item in args.NewItems.OfType<AnimalViewModel>())
		{
			// The cast needs this object to be a GameTableViewModel; on a plain
			// GameTableViewModelBase, adding an animal throws InvalidCastException.
			item.ParentGameTable = (GameTableViewModel)this;
		}
	}

	#endregion

	#region Fields

	public ModelCollection<AnimalViewModel> _AnimalsProperty;
	public P<int> _RowSizeProperty;
	public P<int> _ColumnSizeProperty;
	public P<AnimalViewModel> _OriginAnimalProperty;
	public P<MatchWayViewModel> _MatchWayProperty;
	public P<bool> _VisibleProperty;
	protected CommandWithSenderAndArgument<GameTableViewModel, AnimalViewModel> _CheckAnimal;
	protected CommandWithSenderAndArgument<GameTableViewModel, PikachuLevel> _Generate;
	protected CommandWithSender<GameTableViewModel> _Clean;
	protected CommandWithSender<GameTableViewModel> _Shuffle;

	#endregion
}
