/// <summary>
/// View model for a two-state button: its checked flag and the Toggle command.
/// </summary>
public class CheckButtonViewModel : CheckButtonViewModelBase
{
	/// <summary>
	/// Set from outside through ParentPikachuGame; Write does not serialize it.
	/// </summary>
	private PikachuGameViewModel _ParentPikachuGame;

	public CheckButtonViewModel(CheckButtonControllerBase controller, bool initialize = true) : base(controller, initialize) {}

	public CheckButtonViewModel() {}

	public virtual P<bool> IsCheckedProperty
	{
		get { return this._IsCheckedProperty; }
	}

	public virtual bool IsChecked
	{
		get { return this._IsCheckedProperty.Value; }
		set { this._IsCheckedProperty.Value = value; }
	}

	public virtual CommandWithSender<CheckButtonViewModel> Toggle
	{
		get { return this._Toggle; }
		set { this._Toggle = value; }
	}

	public virtual PikachuGameViewModel ParentPikachuGame
	{
		get { return this._ParentPikachuGame; }
		set { this._ParentPikachuGame = value; }
	}

	protected override void WireCommands(Controller controller)
	{
		CheckButtonControllerBase checkButtonController = controller as CheckButtonControllerBase;
		// The controller must be a CheckButtonControllerBase: the as cast gives null for any
		// other, and reading its Toggle then throws. The command passes this view model as its
		// sender.
		this.Toggle = new CommandWithSender<CheckButtonViewModel>(this, checkButtonController.Toggle);
	}

	public override void Write(ISerializerStream stream)
	{
		// Base state comes first in both Write and Read, and both use the key IsChecked, so the
		// two methods must change together.
		base.Write(stream);
		stream.SerializeBool("IsChecked", this.IsChecked);
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		this.IsChecked = stream.DeserializeBool("IsChecked");
	}
}
