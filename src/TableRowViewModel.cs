/*
 * Empty class with only a parameterless constructor and no data.
 */
#region Preamble


using UnityEngine;

#endregion

public class TableRowViewModel
{
	#region Constructors and Destructors

	public TableRowViewModel() { }

	#endregion
}
