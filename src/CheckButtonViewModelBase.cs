/*
 * View model base for a check button: an observable bool named IsChecked, which is created only
 * when Bind runs, and a Toggle command slot that uses the button as its sender.
 */
using UnityEngine;

[DiagramInfo("PikachuClassic")]
public class CheckButtonViewModelBase : ViewModel
{
	public P< bool> _IsCheckedProperty;
	
	//Outer properties, commands and operations.
	protected CommandWithSender<CheckButtonViewModel> _Toggle;
	
	public CheckButtonViewModelBase(CheckButtonControllerBase controller, bool initialize = true) : base(controller, initialize){}
	public CheckButtonViewModelBase(){}

	public override void Bind()
	{
		base.Bind();
		
		//Bind _IsCheckedProperty.
		this._IsCheckedProperty = new P< bool>(this, "IsChecked");
	}
}
