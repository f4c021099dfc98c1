/// <summary>
/// The path of a match, from one tile to the other with its corners between.
/// </summary>
public class MatchWayViewModel : MatchWayViewModelBase
{
	public MatchWayViewModel(MatchWayControllerBase controller, bool initialize = true) : base(controller, initialize) {}

	public MatchWayViewModel() {}

	public virtual ModelCollection<Position> Positions
	{
		get { return this._PositionsProperty; }
	}
}
