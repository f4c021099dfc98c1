#region Preamble

// ReSharper disable RedundantNameQualifier
// ReSharper disable LoopCanBeConvertedToQuery

using UnityEngine;
#endregion

[DiagramInfo("PikachuClassic")]
public class AnimalViewModelBase : ViewModel
{
	#region Constructors and Destructors

	/// <summary>
	/// Passes the controller and the initialize flag to the ViewModel base. The parameterless
	/// overload below passes nothing.
	/// </summary>
	public AnimalViewModelBase(AnimalControllerBase controller, bool initialize = true) : base(controller, initialize) {}

	public AnimalViewModelBase() {}

	#endregion

	#region Other Methods

	/// <summary>
	/// The four property fields are assigned only here, each with the name it is exposed under, so
	/// they are null until Bind has run.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		this._PositionProperty = new P<Position>(this, "Position");
		this._CheckedProperty = new P<bool>(this, "Checked");
		this._IsLiveProperty = new P<bool>(this, "IsLive");
		this._TypeCodeProperty = new P<int>(this, "TypeCode");
	}

	#endregion

	#region Fields

	public P<Position> _PositionProperty;
	public P<bool> _CheckedProperty;
	public P<bool> _IsLiveProperty;
	public P<int> _TypeCodeProperty;
	protected CommandWithSender<AnimalViewModel> _Destroy;
	protected CommandWithSender<AnimalViewModel> _Check;

	#endregion
}
