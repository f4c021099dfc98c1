/// <summary>
/// Serializable so the scene list can be stored with its owner.
/// </summary>
[System.Serializable]
public sealed class PlaySceneManagerSettings
{
	/// Danh sách các màn chơi
	public string[] _Scenes;
}
