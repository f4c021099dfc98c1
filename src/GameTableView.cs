/*
 * Board view that shows or hides its container with the bound visibility flag. The animal
 * creation, add and remove overrides only call the base, which leaves that behavior to the
 * generated class.
 */
#region Preamble


using UniRx;

using UnityEngine;

#endregion

public class GameTableView : GameTableViewViewBase
{
	#region Fields

	public GameObject Container;

	#endregion

	#region Public Methods

	public override void VisibleChanged(bool value)
	{
		base.VisibleChanged(value);
		Container.SetActive(value);
	}

	public override ViewBase CreateAnimalsView(AnimalViewModel item)
	{
		return base.CreateAnimalsView(item);
	}

	public override void AnimalsAdded(ViewBase item)
	{
		base.AnimalsAdded(item);
	}

	public override void AnimalsRemoved(ViewBase item)
	{
		base.AnimalsRemoved(item);
	}

	#endregion
}
