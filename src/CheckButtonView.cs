/*
 * Shows a toggle button whose normal sprite follows the bound checked flag, and sends the toggle
 * command on click. IsCheckedChanged relies on Awake having found the UIButton first.
 */
#region Using

using UnityEngine;

#endregion

public class CheckButtonView : CheckButtonViewViewBase
{
	#region Fields

	private UIButton MyButton;

	public string NormalImageName;
	public string CheckedImageName;

	#endregion

	#region Public Methods

	public override void Awake()
	{
		base.Awake();

		MyButton = GetComponent<UIButton>();	
	}

	public override void IsCheckedChanged(bool isChecked)
	{
		base.IsCheckedChanged(isChecked);
		this.MyButton.normalSprite = isChecked ? CheckedImageName : NormalImageName;
	}

	public void OnClicked()
	{
		this.ExecuteToggle();
	}

	#endregion
}
