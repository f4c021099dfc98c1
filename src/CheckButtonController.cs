/*
 * Starts a check button with no setup and flips its IsChecked flag each time Toggle runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckButtonController : CheckButtonControllerBase
{
	public override void InitializeCheckButton (CheckButtonViewModel checkButton)
	{
	}

	public override void Toggle (CheckButtonViewModel checkButton)
	{
		base.Toggle (checkButton);

		checkButton.IsChecked = !checkButton.IsChecked;
	}
}
