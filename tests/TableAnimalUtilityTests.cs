/*
 * Checks TableAnimalUtility on small hand-drawn tables: the path between two tiles as a list of
 * corner cells, whether any pair is open, shuffling, and removal. Build makes a fresh utility for
 * each map, so every map starts from its own state.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The board's rules, on tables drawn as rows of a map: a digit is a live tile of that type, a dot an
/// empty cell, an x a dead tile.
/// </summary>
public class TableAnimalUtilityTests
{
	private readonly Dictionary<string, AnimalViewModel> _Tiles = new Dictionary<string, AnimalViewModel>();
	private TableAnimalUtility _Utility;

	private void Build(params string[] rows)
	{
		_Tiles.Clear();
		for (int row = 0; row < rows.Length; row++)
		{
			for (int column = 0; column < rows[row].Length; column++)
			{
				// A dot leaves no tile; an x still makes a tile, but one marked not live.
				if (rows[row][column] != '.')
				{
					AnimalViewModel animal = new AnimalViewModel();
					animal.Position = new Position { RowIndex = row + 1, ColumnIndex = column + 1 };
					animal.TypeCode = rows[row][column] - '0';
					animal.IsLive = rows[row][column] != 'x';
					// Keys are 1-based "row,column", the same form Path takes and prints.
					_Tiles[(row + 1) + "," + (column + 1)] = animal;
				}
			}
		}
		_Utility = new TableAnimalUtility();
		_Utility.Initialize(_Tiles.Values);
	}

	private string Path(string from, string to)
	{
		List<Position> path = _Utility.FindMatchFromAnimal(_Tiles[from], _Tiles[to]);
		return path == null ? null : string.Join(" ", path.Select(p => p.RowIndex + "," + p.ColumnIndex));
	}

	[Fact]
	public void FindMatchJoinsByAtMostThreeStraightSegments()
	{
		Build("1.1");
		Assert.Equal("1,1 1,3", Path("1,1", "1,3"));

		// One turn: right through the empty cell, then down.
		Build("1.", "21");
		Assert.Equal("1,1 1,2 2,2", Path("1,1", "2,2"));

		// Two turns through the gap of dots inside a wall of 5s.
		Build("55555", "51.55", "55.15", "55555");
		Assert.Equal("2,2 2,3 3,3 3,4", Path("2,2", "3,4"));

		Build("121", "343");
		// The 1s join by leaving the board through border row 0 above.
		Assert.Equal("1,3 0,3 0,1 1,1", Path("1,3", "1,1"));
	}

	[Fact]
	public void FindMatchRefusesBlockedThreeTurnsOtherTypesAndTheSameTile()
	{
		// The centre 1 is boxed in by tiles of other types.
		Build("123", "415", "678");
		Assert.Null(Path("2,2", "1,1"));

		// Every route between the 8s either hits another tile or needs more than two turns.
		Build("..1", "823", "458");
		Assert.Null(Path("2,1", "3,3"));

		Build("12");
		Assert.Null(Path("1,1", "1,2"));
		// Different types fail, and so does a tile paired with itself.
		Assert.Null(Path("1,1", "1,1"));
	}

	[Fact]
	public void HasMatchAndShuffleKeepTheTilesAndFindAPair()
	{
		Build("1.1");
		Assert.True(_Utility.HasMatchAnimals());

		Build("..1", "823", "458");
		Assert.False(_Utility.HasMatchAnimals());

		string[] types = _Tiles.Values.Select(animal => animal.TypeCode.ToString()).OrderBy(type => type).ToArray();
		// Shuffle keeps the same multiset of types and is repeated until a pair opens.
		do
		{
			_Utility.Shuffle();
			Assert.Equal(types, _Tiles.Values.Select(animal => animal.TypeCode.ToString()).OrderBy(type => type).ToArray());
		} while (!_Utility.HasMatchAnimals());
		// Each tile keeps the position its key names, so shuffling changes types, not cells.
		Assert.All(_Tiles, tile => Assert.Equal(tile.Key, tile.Value.Position.RowIndex + "," + tile.Value.Position.ColumnIndex));
	}

	[Fact]
	public void RemoveEmptiesTheCellAndDeadTilesAreLeftOut()
	{
		Build("1x1");
		// The dead tile between the 1s does not block them.
		Assert.Equal("1,1 1,3", Path("1,1", "1,3"));

		_Utility.Remove(_Tiles["1,1"]);
		// After one 1 is removed, the board is not empty but has no pair; the dead tile does not
		// count, so removing the other 1 empties it.
		Assert.False(_Utility.IsEmpty());
		Assert.False(_Utility.HasMatchAnimals());
		Assert.Null(Path("1,1", "1,3"));

		_Utility.Remove(_Tiles["1,3"]);
		Assert.True(_Utility.IsEmpty());
	}
}
