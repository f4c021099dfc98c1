/// <summary>
/// Turns a column or row index into a board-centred coordinate: with 16 columns and a 63-unit step,
/// column 1 gives (1 - 8.5) * 63 = -472.5.
/// </summary>
public class Commons {
    public Commons() {
    }

    public static float GetPositionAnimalX(int columnIndex) {
        return (columnIndex - (Configs.COLUMN_SIZE + 1) / 2f) * (Configs.WIDTH_BACKGROUND_ANIMAL + Configs.PADDING_ANIMAL);
    }

    public static float GetPositionAnimalY(int rowIndex) {
        return (rowIndex - (Configs.ROW_SIZE + 1) / 2f) * (Configs.HEIGHT_BACKGROUND_ANIMAL + Configs.PADDING_ANIMAL);
    }
}
