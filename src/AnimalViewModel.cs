/*
 * Holds one board tile's state for binding: observable Position, Checked, IsLive and TypeCode,
 * plus Destroy and Check commands that forward to the controller. The P<> backing fields come from
 * the base class, and each plain property reads or writes its Value. Write and Read save and
 * restore Checked, IsLive and TypeCode under the same keys. Position is registered for binding but
 * never serialized. ParentGameTable is a plain field with no change notification.
 */
using System.Collections.Generic;

public class AnimalViewModel : AnimalViewModelBase {

    /// <summary>
    /// Back-reference to the owning table. Nothing in this class assigns it, so it stays null until
    /// a caller sets it.
    /// </summary>
    private GameTableViewModel _ParentGameTable;

    public AnimalViewModel(AnimalControllerBase controller, bool initialize = true) : base(controller, initialize) {
    }

    public AnimalViewModel() : base() {
    }

    #region Properties

    public virtual P<Position> PositionProperty {
        get {
            return _PositionProperty;
        }
    }

    public virtual Position Position {
        get {
            return _PositionProperty.Value;
        }

        set {
            _PositionProperty.Value = value;
        }
    }
    public virtual P<bool> CheckedProperty {
        get {
            return _CheckedProperty;
        }
    }

    public virtual bool Checked {
        get {
            return _CheckedProperty.Value;
        }

        set {
            _CheckedProperty.Value = value;
        }
    }
    public virtual P<bool> IsLiveProperty {
        get {
            return _IsLiveProperty;
        }
    }

    public virtual bool IsLive {
        get {
            return _IsLiveProperty.Value;
        }

        set {
            _IsLiveProperty.Value = value;
        }
    }
    public virtual P<int> TypeCodeProperty {
        get {
            return _TypeCodeProperty;
        }
    }

    public virtual int TypeCode {
        get {
            return _TypeCodeProperty.Value;
        }

        set {
            _TypeCodeProperty.Value = value;
        }
    }

    #endregion
    #region Events

    /// <summary>
    /// Raises the Destroy Event
    /// </summary>
    /// <param name="param">The event arguement will be typeof(void)</param>
    public virtual CommandWithSender<AnimalViewModel> Destroy {
        get {
            return _Destroy;
        }

        set {
            _Destroy = value;
        }
    }

    /// <summary>
    /// Raises the Check Event
    /// </summary>
    /// <param name="param">The event arguement will be typeof(void)</param>
    public virtual CommandWithSender<AnimalViewModel> Check {
        get {
            return _Check;
        }

        set {
            _Check = value;
        }
    }
    #endregion

    public virtual GameTableViewModel ParentGameTable {
        get {
            return _ParentGameTable;
        }

        set {
            _ParentGameTable = value;
        }
    }

    /// <summary>
    /// The controller is cast to AnimalControllerBase; any other controller type leaves
    /// animalController null and fails when the commands are built.
    /// </summary>
    protected override void WireCommands(Controller controller) {
        AnimalControllerBase animalController = controller as AnimalControllerBase;
        // Each command pairs this view model as the sender with the controller's handler, so the
        // handler knows which animal raised it.
        Destroy = new CommandWithSender<AnimalViewModel>(this, animalController.Destroy);
        Check = new CommandWithSender<AnimalViewModel>(this, animalController.Check);
    }

    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        // Position is not written, so after Read it has to be set again separately.
        stream.SerializeBool("Checked", Checked);
        stream.SerializeBool("IsLive", IsLive);
        stream.SerializeInt("TypeCode", TypeCode);
    }

    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        // Reads must use the same key names as Write for a round trip to restore these values.
        Checked = stream.DeserializeBool("Checked");
        IsLive = stream.DeserializeBool("IsLive");
        TypeCode = stream.DeserializeInt("TypeCode");
    }

    public override void Unbind() {
        // Only defers to the base class; this class adds no subscriptions of its own to release.
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Appended after the base class's entries; all four properties carry the same four false
        // flags.
        list.Add(new ViewModelPropertyInfo(_PositionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CheckedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsLiveProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeCodeProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // typeof(void) records that neither command takes an argument when it is executed.
        list.Add(new ViewModelCommandInfo("Destroy", Destroy) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Check", Check) { ParameterType = typeof(void) });
    }
}
