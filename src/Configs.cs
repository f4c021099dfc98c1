/// <summary>
/// Game-wide settings: store identifiers, tile size and padding used by Commons for layout, a board
/// of 9 rows by 16 columns, the tile type limit, the destroy delay in milliseconds, and the classic
/// levels in play order. The controller indexes the level table from zero. The numeric fields are
/// static but not const, so any change at runtime affects every layout computed after it.
/// </summary>
public class Configs {
    public const string AndroidBundleId = "com.galvotor.pikachu";
    public const string IphoneBundleId = "com.galvotor.pikachu";

    public Configs() {
    }

    public static int MAX_TYPE_CODE = 36;

    public static int WIDTH_BACKGROUND_ANIMAL = 60;

    public static int HEIGHT_BACKGROUND_ANIMAL = 60;

    public static int MILLISECONDS_DESTROY_ANIMAL = 300;

    public static int PADDING_ANIMAL = 3;

    public static int ROW_SIZE = 9;

    public static int COLUMN_SIZE = 16;

    public static PikachuLevel[] CLASSIC_LEVELS = new PikachuLevel[] {
        new PikachuLevel(1, 1000, 20),
        new PikachuLevel(2, 900, 24),
        new PikachuLevel(3, 800, 28),
        new PikachuLevel(4, 700, 32),
        new PikachuLevel(5, 600, 36),
        new PikachuLevel(6, 500, 36),
        new PikachuLevel(7, 400, 36),
        new PikachuLevel(8, 400, 36),
        new PikachuLevel(9, 400, 36),
        new PikachuLevel(10, 300, 36)
    };
}
