using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The board's rules. The table holds the live tiles at their positions inside an empty border of
/// one cell, so a path may run round the board. Two tiles of one type match when a path of at most
/// three straight segments over empty cells joins them.
/// </summary>
public class TableAnimalUtility
{
	private System.Random _Random = new System.Random();
	private AnimalViewModel[,] _Table = new AnimalViewModel[0, 0];

	/// <summary>
	/// Sized from the tiles, so that a board of any size gets its border.
	/// </summary>
	public void Initialize(IEnumerable<AnimalViewModel> animals)
	{
		List<AnimalViewModel> live = animals.Where(animal => animal.IsLive).ToList();
		int rowSize = live.Count == 0 ? 0 : live.Max(animal => animal.Position.RowIndex);
		int columnSize = live.Count == 0 ? 0 : live.Max(animal => animal.Position.ColumnIndex);
		_Table = new AnimalViewModel[rowSize + 2, columnSize + 2];
		foreach (AnimalViewModel animal in live)
		{
			_Table[animal.Position.RowIndex, animal.Position.ColumnIndex] = animal;
		}
	}

	public void Remove(AnimalViewModel animal)
	{
		if (IsOnTable(animal))
		{
			_Table[animal.Position.RowIndex, animal.Position.ColumnIndex] = null;
		}
	}

	public bool IsEmpty()
	{
		return Animals().Count == 0;
	}

	public bool HasMatchAnimals()
	{
		List<AnimalViewModel> animals = Animals();
		for (int i = 0; i < animals.Count; i++)
		{
			for (int j = i + 1; j < animals.Count; j++)
			{
				if (FindMatchFromAnimal(animals[i], animals[j]) != null)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The shortest path of at most three straight segments from animal to origin: its ends and the
	/// corners between, in order; null when the two are one tile, of other types, or not joined.
	/// </summary>
	public List<Position> FindMatchFromAnimal(AnimalViewModel animal, AnimalViewModel origin)
	{
		if (animal == origin || animal.TypeCode != origin.TypeCode || !IsOnTable(animal) || !IsOnTable(origin))
		{
			return null;
		}
		Position from = animal.Position;
		Position to = origin.Position;
		if (IsLineClear(from, to))
		{
			return new List<Position> { from, to };
		}
		foreach (Position corner in new[] { NewPosition(from.RowIndex, to.ColumnIndex), NewPosition(to.RowIndex, from.ColumnIndex) })
		{
			if (IsEmptyCell(corner) && IsLineClear(from, corner) && IsLineClear(corner, to))
			{
				return new List<Position> { from, corner, to };
			}
		}
		List<Position> shortest = null;
		int shortestLength = int.MaxValue;
		List<Position[]> corners = new List<Position[]>();
		for (int row = 0; row < _Table.GetLength(0); row++)
		{
			corners.Add(new[] { NewPosition(row, from.ColumnIndex), NewPosition(row, to.ColumnIndex) });
		}
		for (int column = 0; column < _Table.GetLength(1); column++)
		{
			corners.Add(new[] { NewPosition(from.RowIndex, column), NewPosition(to.RowIndex, column) });
		}
		foreach (Position[] pair in corners)
		{
			int length = Distance(from, pair[0]) + Distance(pair[0], pair[1]) + Distance(pair[1], to);
			if (length < shortestLength && Distance(pair[0], pair[1]) > 0 && IsEmptyCell(pair[0]) && IsEmptyCell(pair[1])
			    && IsLineClear(from, pair[0]) && IsLineClear(pair[0], pair[1]) && IsLineClear(pair[1], to))
			{
				shortest = new List<Position> { from, pair[0], pair[1], to };
				shortestLength = length;
			}
		}
		return shortest;
	}

	/// <summary>
	/// Deals the remaining tiles' types anew over the same cells, at random.
	/// </summary>
	public void Shuffle()
	{
		List<AnimalViewModel> animals = Animals();
		List<int> typeCodes = animals.Select(animal => animal.TypeCode).ToList();
		foreach (AnimalViewModel animal in animals)
		{
			int index = _Random.Next(0, typeCodes.Count);
			animal.TypeCode = typeCodes[index];
			typeCodes.RemoveAt(index);
		}
	}

	private List<AnimalViewModel> Animals()
	{
		return _Table.Cast<AnimalViewModel>().Where(animal => animal != null).ToList();
	}

	private bool IsOnTable(AnimalViewModel animal)
	{
		Position position = animal.Position;
		return IsInside(position.RowIndex, position.ColumnIndex) && _Table[position.RowIndex, position.ColumnIndex] == animal;
	}

	private bool IsInside(int row, int column)
	{
		return row >= 0 && column >= 0 && row < _Table.GetLength(0) && column < _Table.GetLength(1);
	}

	private bool IsEmptyCell(Position position)
	{
		return IsInside(position.RowIndex, position.ColumnIndex) && _Table[position.RowIndex, position.ColumnIndex] == null;
	}

	/// <summary>
	/// Whether the two cells share a row or a column with only empty cells between them.
	/// </summary>
	private bool IsLineClear(Position origin, Position target)
	{
		if (origin.RowIndex != target.RowIndex && origin.ColumnIndex != target.ColumnIndex)
		{
			return false;
		}
		int rowStep = System.Math.Sign(target.RowIndex - origin.RowIndex);
		int columnStep = System.Math.Sign(target.ColumnIndex - origin.ColumnIndex);
		for (int row = origin.RowIndex + rowStep, column = origin.ColumnIndex + columnStep;
		     row != target.RowIndex || column != target.ColumnIndex;
		     row += rowStep, column += columnStep)
		{
			if (!IsEmptyCell(NewPosition(row, column)))
			{
				return false;
			}
		}
		return true;
	}

	private static int Distance(Position origin, Position target)
	{
		return System.Math.Abs(origin.RowIndex - target.RowIndex) + System.Math.Abs(origin.ColumnIndex - target.ColumnIndex);
	}

	private static Position NewPosition(int row, int column)
	{
		return new Position { RowIndex = row, ColumnIndex = column };
	}
}
