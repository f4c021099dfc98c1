/// <summary>
/// Empty class that has only a default constructor and holds no state.
/// </summary>
public class GameSystemClassNode {
    public GameSystemClassNode() {
    }
}
