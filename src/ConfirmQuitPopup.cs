/*
 * Quit-confirmation popup. Its public methods set the popup state to ConfirmExit or None, and
 * after the quit command runs it activates and shows an interstitial ad.
 */
using UnityEngine;

public class ConfirmQuitPopup : ConfirmQuitPopupViewBase
{
	#region Fields

	public AndroidAdMobBannerInterstitial AndroidAdmobBannerIntertitial;

	#endregion

	#region Public Methods
	public override void QuitGameExecuted()
	{
		base.QuitGameExecuted();

		this.AndroidAdmobBannerIntertitial.gameObject.SetActive(true);
		this.AndroidAdmobBannerIntertitial.ShowBanner();
	}

	public void DismissPopup()
	{
		this.ExecuteShowPopup(PopupState.None);
	}

	public void ShowPopup()
	{
		this.ExecuteShowPopup(PopupState.ConfirmExit);
	}

	#endregion
}
