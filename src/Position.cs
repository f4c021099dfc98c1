/// <summary>
/// A cell of the board: rows and columns count from 1, with 0 and size + 1 as the empty border.
/// </summary>
public class Position {
    public int RowIndex { get; set; }

    public int ColumnIndex { get; set; }
}
