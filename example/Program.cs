using System;
using UnityEngine;

/// <summary>
/// Does the engine's part for the play scene: starts it, passes on each line of standard input as an
/// input event, prints the screen after each, and closes the scene at the end of input or on quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		PlayScene scene = new PlayScene();
		scene.Start();
		Console.Write(scene.Screen());
		string line;
		while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				scene.Input(line);
			}
			catch (ArgumentException e)
			{
				Console.Error.WriteLine(e.Message);
			}
			Console.Write(scene.Screen());
		}
		scene.Close();
		Console.WriteLine("scene closed; analytics disposed: " + scene.Analytics.googleAnalytics.Disposed);
	}
}
