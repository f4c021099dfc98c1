/// <summary>
/// View model for the board: its animals, size, selected tile, last match path and visibility,
/// plus the CheckAnimal, Generate, Clean and Shuffle commands.
/// </summary>
public class GameTableViewModel : GameTableViewModelBase {

    /// <summary>
    /// Set through ParentPikachuGame, and never written by Write.
    /// </summary>
    private PikachuGameViewModel _ParentPikachuGame;

    public GameTableViewModel(GameTableControllerBase controller, bool initialize = true) : base(controller, initialize) {
    }

    public GameTableViewModel() : base() {
    }

    #region Properties

    public virtual ModelCollection<AnimalViewModel> Animals {
        get {
            // Returns the collection Bind created, so it is null until Bind has run; callers add
            // and remove animals on it directly.
            return _AnimalsProperty;
        }
    }

    public virtual int RowSize {
        get {
            // Each property reads and writes the Value of its P object from the base class; before
            // Bind those objects are null, and any access throws.
            return _RowSizeProperty.Value;
        }

        set {
            _RowSizeProperty.Value = value;
        }
    }

    public virtual int ColumnSize {
        get {
            return _ColumnSizeProperty.Value;
        }

        set {
            _ColumnSizeProperty.Value = value;
        }
    }

    public virtual AnimalViewModel OriginAnimal {
        get {
            return _OriginAnimalProperty.Value;
        }

        set {
            _OriginAnimalProperty.Value = value;
        }
    }

    public virtual MatchWayViewModel MatchWay {
        get {
            return _MatchWayProperty.Value;
        }

        set {
            _MatchWayProperty.Value = value;
        }
    }

    public virtual bool Visible {
        get {
            return _VisibleProperty.Value;
        }

        set {
            _VisibleProperty.Value = value;
        }
    }

    #endregion
    #region Events

    public virtual CommandWithSenderAndArgument<GameTableViewModel, AnimalViewModel> CheckAnimal {
        get {
            // The four commands are null until WireCommands runs; each one passes this table as
            // its sender to the controller method of the same name.
            return _CheckAnimal;
        }

        set {
            _CheckAnimal = value;
        }
    }

    public virtual CommandWithSenderAndArgument<GameTableViewModel, PikachuLevel> Generate {
        get {
            return _Generate;
        }

        set {
            _Generate = value;
        }
    }

    public virtual CommandWithSender<GameTableViewModel> Clean {
        get {
            return _Clean;
        }

        set {
            _Clean = value;
        }
    }

    public virtual CommandWithSender<GameTableViewModel> Shuffle {
        get {
            return _Shuffle;
        }

        set {
            _Shuffle = value;
        }
    }
    #endregion

    /// <summary>
    /// Back reference to the owning game, set when the game takes this table.
    /// </summary>
    public virtual PikachuGameViewModel ParentPikachuGame {
        get {
            return _ParentPikachuGame;
        }

        set {
            _ParentPikachuGame = value;
        }
    }

    protected override void WireCommands(Controller controller) {
        // The as cast gives null for a controller that is not a GameTableControllerBase, and the
        // first command then throws.
        GameTableControllerBase gameTableController = controller as GameTableControllerBase;
        CheckAnimal = new CommandWithSenderAndArgument<GameTableViewModel, AnimalViewModel>(this, gameTableController.CheckAnimal);
        Generate = new CommandWithSenderAndArgument<GameTableViewModel, PikachuLevel>(this, gameTableController.Generate);
        Clean = new CommandWithSender<GameTableViewModel>(this, gameTableController.Clean);
        Shuffle = new CommandWithSender<GameTableViewModel>(this, gameTableController.Shuffle);
    }

    /// <summary>
    /// The animals are written only on deep serialization.
    /// </summary>
    public override void Write(ISerializerStream stream) {
        // OriginAnimal and MatchWay are not written, so a Write followed by a Read leaves them at
        // their current values.
        base.Write(stream);
        stream.SerializeInt("RowSize", RowSize);
        stream.SerializeInt("ColumnSize", ColumnSize);
        stream.SerializeBool("Visible", Visible);
        if (stream.DeepSerialize) {
            stream.SerializeArray("Animals", Animals);
        }
    }

    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        RowSize = stream.DeserializeInt("RowSize");
        ColumnSize = stream.DeserializeInt("ColumnSize");
        Visible = stream.DeserializeBool("Visible");
        if (stream.DeepSerialize) {
            // Clearing first makes the read list replace the old animals instead of adding to
            // them; animals removed this way keep their old ParentGameTable.
            Animals.Clear();
            foreach (var animal in stream.DeserializeObjectArray<AnimalViewModel>("Animals")) {
                Animals.Add(animal);
            }
        }
    }
}
