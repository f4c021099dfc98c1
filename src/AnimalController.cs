/*
 * Gives each animal a fresh position, marks it dead when destroyed, and passes a check on to its
 * parent table's CheckAnimal command.
 */
using UnityEngine;

public class AnimalController : AnimalControllerBase
{
	public override void InitializeAnimal(AnimalViewModel animal)
	{
		animal.Position = new Position();	
	}

	public override void Destroy (AnimalViewModel animal)
	{
		base.Destroy (animal);

		animal.IsLive = false;
	}

	public override void Check (AnimalViewModel animal)
	{
		base.Check (animal);
		
		this.ExecuteCommand(animal.ParentGameTable.CheckAnimal, animal);
	}
}
