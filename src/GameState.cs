/// <summary>
/// NotStarted is 0, so default is NotStarted; reordering changes numbers.
/// </summary>
public enum GameState : int {NotStarted, PlayingClassicMode, Paused, GameOver};
