/*
 * Leaves new match ways as created; the table fills their positions.
 */
using UnityEngine;

public class MatchWayController : MatchWayControllerBase
{
	public override void InitializeMatchWay(MatchWayViewModel matchWay){
	}
}
