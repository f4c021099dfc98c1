/*
 * Abstract controller for check buttons: it builds CheckButtonViewModel instances and routes
 * initialization to the subclass through InitializeCheckButton, with the game and table view
 * models injected by name.
 */
using UnityEngine;

public abstract class CheckButtonControllerBase : Controller
{
	[Inject ("PikachuGame")]
	public PikachuGameViewModel PikachuGame {get;set;}
	
	[Inject ("GameTable")]
	public GameTableViewModel GameTable {get;set;}
	
	[Inject ]
	public PikachuGameController PikachuGameController {get;set;}
	
	public override ViewModel CreateEmpty()
	{
		return new CheckButtonViewModel(this);
	}

	public virtual CheckButtonViewModel CreateCheckButton()
	{
		return (CheckButtonViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The view model is cast before it is forwarded, so a view model of another type throws
		// here.
		InitializeCheckButton((CheckButtonViewModel)viewModel);
	}

	public abstract void InitializeCheckButton(CheckButtonViewModel checkButton);

	public virtual void Toggle(CheckButtonViewModel checkButton){}
}
