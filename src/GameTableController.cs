/*
 * Builds and runs the tile table. Generate fills the grid with shuffled pairs of animal types and
 * repeats until at least one match exists. An IsLive subscription on each animal removes it from
 * both Animals and the shared table utility when it dies, so Clean and matches keep the two in
 * step. CheckAnimal selects, deselects or pairs animals, and it destroys matched pairs before it
 * advances, reshuffles or ends the game.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using UniRx;

public class GameTableController : GameTableControllerBase
{
	private System.Random _Random = new System.Random();
	private TableAnimalUtility _TableUtility = new TableAnimalUtility();

	public override void InitializeGameTable(GameTableViewModel gameTable){
		gameTable.RowSize = Configs.ROW_SIZE;
		gameTable.ColumnSize = Configs.COLUMN_SIZE;
	}
	
	public override void Generate (GameTableViewModel gameTable, PikachuLevel level)
	{
		base.Generate (gameTable, level);

		do 
		{
			ExecuteCommand(gameTable.Clean);

			int count = gameTable.RowSize * gameTable.ColumnSize;

			List<int> typeCodes = new List<int>();
			int i = 0;
			int animalType = 0;
			// Type codes go in pairs and cycle through level.TypeCount: with four cells and a
			// TypeCount of 2 you get 0,0,1,1. An odd count adds one extra code, and no cell uses
			// it.
			while(i< count){
				typeCodes.Add (animalType);
				typeCodes.Add (animalType);
				i +=2;
				animalType++;
				if(animalType >= level.TypeCount){
					animalType = 0;
				}
			}

			
			// Grid indices start at 1, not 0.
			for(int row = 1 ; row <= gameTable.RowSize ; row++){
				for(int column = 1; column <= gameTable.ColumnSize; column++){
					var animal = AnimalController.CreateAnimal();
					animal.Position.RowIndex = row;
					animal.Position.ColumnIndex = column;

					// Each cell takes a random code from the ones left and removes it, so the
					// pairs end up shuffled across the cells.
					int index = _Random.Next(0, typeCodes.Count);
					animal.TypeCode = typeCodes[index];
					typeCodes.RemoveAt(index);

					animal.IsLive = true;
					animal.IsLiveProperty.Subscribe(
						isLive =>{
							if(!isLive){
								gameTable.Animals.Remove(animal);
								_TableUtility.Remove(animal);
							}
						}
					);
					gameTable.Animals.Add (animal);
				}
			}
			_TableUtility.Initialize(gameTable.Animals);

		} while(!_TableUtility.HasMatchAnimals());
	}

	public override void Clean (GameTableViewModel gameTable)
	{
		base.Clean (gameTable);

		gameTable.OriginAnimal = null;

		// The loop runs backwards because each Destroy removes its animal from Animals through the
		// IsLive subscription.
		for(int i = gameTable.Animals.Count - 1; i >=0; i--){
			ExecuteCommand(gameTable.Animals[i].Destroy);
		}
	}

	public override void Shuffle (GameTableViewModel gameTable)
	{
		base.Shuffle (gameTable);

		// Each shuffle costs one heart, and with no hearts left the game ends instead.
		if(gameTable.ParentPikachuGame.Heart>0){
			do{
				_TableUtility.Shuffle();
			}while(!_TableUtility.HasMatchAnimals());
			gameTable.ParentPikachuGame.Heart--;
		}else{
			ExecuteCommand(gameTable.ParentPikachuGame.GameOver);
		}
	}

	public override void CheckAnimal (GameTableViewModel gameTable, AnimalViewModel animal)
	{
		base.CheckAnimal (gameTable, animal);

		// Clicking the selected animal again clears the selection.
		if(animal.Checked){
			animal.Checked = false;
			gameTable.OriginAnimal = null;
		}
		else if(gameTable.OriginAnimal == null){
			animal.Checked = true;
			gameTable.OriginAnimal = animal;
		}else{
			// This gets the path between the two animals. If they cannot be joined, the path is
			// null.
			List<Position> matchWay = _TableUtility.FindMatchFromAnimal(animal, gameTable.OriginAnimal);

			if(matchWay != null){
				
            	gameTable.ParentPikachuGame.Score++;
				
                MatchWayViewModel matchWayViewModel = this.MatchWayController.CreateMatchWay();
                foreach(var position in matchWay)
                {
					matchWayViewModel.Positions.Add(position);
                }
                gameTable.MatchWay = matchWayViewModel;

				ExecuteCommand(gameTable.OriginAnimal.Destroy);
				gameTable.OriginAnimal = null;
				
				ExecuteCommand(animal.Destroy);
				
				// After a match, an empty table goes to the next level. If no pair can still be
				// matched, the table reshuffles for one heart or, with no hearts left, the game
				// ends.
				if(_TableUtility.IsEmpty()){	
					ExecuteCommand(gameTable.ParentPikachuGame.NextLevel);		
				}
				else if(!_TableUtility.HasMatchAnimals()){
					if(gameTable.ParentPikachuGame.Heart>0){
						do{
							_TableUtility.Shuffle();
						}while(!_TableUtility.HasMatchAnimals());				
						gameTable.ParentPikachuGame.Heart--;	
                        AudioController.PlayMusic("No more match");
					}else{
						ExecuteCommand(gameTable.ParentPikachuGame.GameOver);
					}
				}
			}else{
				// With no path, both animals are cleared, so the next click starts a new pair.
				animal.Checked = false;
				gameTable.OriginAnimal.Checked = false;
				gameTable.OriginAnimal = null;
                AudioController.PlayMusic("Not match");
			}
		}
	}
}
