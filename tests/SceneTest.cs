/*
 * Base for the scene tests: each instance points PlayerPrefs at its own temporary file, builds a
 * PlayScene on Start, and on Dispose closes the scene and deletes the file. The helpers turn a row
 * and column into a tap input, set tile types, check for an open pair, drain requested sounds and
 * name the open popup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's play scene, with PlayerPrefs in a file of this test's own.
/// </summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// A new file name per instance keeps one test's prefs out of the next test.
	/// </summary>
	private readonly string _PrefsPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	protected PlayScene Scene;

	protected SceneTest()
	{
		PlayerPrefs.FilePath = _PrefsPath;
	}

	protected PikachuGameViewModel Game
	{
		get { return Scene.Game.PikachuGame; }
	}

	protected GameTableViewModel Table
	{
		get { return Scene.Board.GameTable; }
	}

	/// <summary>
	/// Defaults to a 9 x 16 board.
	/// </summary>
	protected void Start(int rowSize = 9, int columnSize = 16)
	{
		Scene = new PlayScene(rowSize, columnSize);
		Scene.Start();
	}

	protected void Tap(int row, int column)
	{
		Scene.Input("tap " + row + " " + column);
	}

	/// <summary>
	/// Sets the tiles' types, a digit a cell, through their view models.
	/// </summary>
	protected void SetTypes(params string[] rows)
	{
		for (int row = 0; row < rows.Length; row++)
		{
			for (int column = 0; column < rows[row].Length; column++)
			{
				// Rows and columns are 1-based because row 0 is the border; a character minus '0'
				// gives its digit.
				Scene.TileAt(row + 1, column + 1).Animal.TypeCode = rows[row][column] - '0';
			}
		}
	}

	protected bool HasOpenPair()
	{
		TableAnimalUtility utility = new TableAnimalUtility();
		utility.Initialize(Table.Animals);
		return utility.HasMatchAnimals();
	}

	protected List<string> Sounds()
	{
		// Copies the shared queue and then clears it, so the next call sees only new requests.
		List<string> sounds = AudioController.Requested.ToList();
		AudioController.Requested.Clear();
		return sounds;
	}

	protected string Popup()
	{
		// SingleOrDefault throws if more than one popup is active, so this also checks that at
		// most one is shown.
		GameObject popup = new[] { Scene.Game.WelcomePopup, Scene.Game.GameOverPopup, Scene.Game.QuitPopup, Scene.Game.PausedPopup }.SingleOrDefault(p => p.activeSelf);
		return popup == null ? "none" : popup.name;
	}

	public void Dispose()
	{
		// A test may already have closed the scene and set it to null.
		if (Scene != null)
		{
			Scene.Close();
		}
		File.Delete(_PrefsPath);
	}
}
