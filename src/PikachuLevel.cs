/// <summary>
/// One level of the classic mode: its number, its time limit in seconds and how many tile types it
/// deals.
/// </summary>
public class PikachuLevel {
    public PikachuLevel(int index, int timeLimit, int typeCount) {
        Index = index;
        TimeLimit = timeLimit;
        TypeCount = typeCount;
    }

    public int Index { get; private set; }

    public int TimeLimit { get; private set; }

    public int TypeCount { get; private set; }
}
