/*
 * View model base for a match way: one observable collection of Position values named Positions,
 * which is created only when Bind runs.
 */
using UnityEngine;

[DiagramInfo("PikachuClassic")]
public class MatchWayViewModelBase : ViewModel
{
	public ModelCollection< Position> _PositionsProperty;
	
	public MatchWayViewModelBase(MatchWayControllerBase controller, bool initialize = true) : base(controller, initialize){}
	public MatchWayViewModelBase(){}

	public override void Bind()
	{
		base.Bind();
		
		//Bind _PositionsProperty.
		this._PositionsProperty = new ModelCollection< Position>(this, "Positions");
	}
}
