using System;

using AlneZo;

using UnityEngine;

/// <summary>
/// Single entry point for popup clicks. It forwards each click to a handler chosen by condition and
/// button count.
/// </summary>
public class PopUpButtonCondition : MonoBehaviour
{
	#region PublicPropherty

	public static PopUpButtonCondition Instance = null;
	#endregion
	void Awake()
	{
		// Each Awake overwrites Instance, so the last component to wake receives the calls.
		// Instance stays null until one wakes.
		Instance = this;
	}

	/// <summary>
	/// Buttons the click.
	/// Entry point of all popup button click.
	/// Currently Popup was two type 1.Button Type 2.Two button.
	/// Below switch case for two type popup.one has one click other has two click.
	/// </summary>
	/// <param name="btnCondition">Button condition.</param>
	/// <param name="btnType">Button type.</param>
	public void ButtonClick(PopUpButtonSript.BtnCondition btnCondition, PopUpButtonSript.BtnType btnType)
	{
		// The index passed on comes from btnType alone: every OneButton click becomes 1, and every
		// TwoButton click becomes 2.
		if (btnType == PopUpButtonSript.BtnType.OneButton)
		{
			if (btnCondition == PopUpButtonSript.BtnCondition.MoreGamesShow)
			{
				MoreGames(1);//Btn=1
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.RatingButton || btnCondition == PopUpButtonSript.BtnCondition.CompulsoryRating || btnCondition == PopUpButtonSript.BtnCondition.StoreRatingButton)
			{
				RateUs(1);//Btn=1
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.VersionHard || btnCondition == PopUpButtonSript.BtnCondition.VersionSoft)
			{
				VersionUpdate(1, btnCondition);
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.AdblockActivate)
			{
				Adblock(1);
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.CharacterNotEnoghCoin)
			{
				NotEnoghCoin(1);
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.OneImp || btnCondition == PopUpButtonSript.BtnCondition.SuccessImp)
			{
				MarketingImpression(1);
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.Permission)
			{
				AndroidPermission(1);
			}
		}
		else if (btnType == PopUpButtonSript.BtnType.TwoButton)
		{
			if (btnCondition == PopUpButtonSript.BtnCondition.MoreGamesShow)
			{
				MoreGames(2);//Btn=2
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.RatingButton || btnCondition == PopUpButtonSript.BtnCondition.CompulsoryRating || btnCondition == PopUpButtonSript.BtnCondition.StoreRatingButton)
			{
				RateUs(2);//Btn=2
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.VersionHard || btnCondition == PopUpButtonSript.BtnCondition.VersionSoft)
			{
				VersionUpdate(2, btnCondition);
			}
			else if (btnCondition == PopUpButtonSript.BtnCondition.AdblockActivate)
			{
				Adblock(2);
			}
		}
		// Runs for every click, handled or not, so the pending condition never outlives one click.
		PlayerManagment.BtnCondition = PopUpButtonSript.BtnCondition.None;
	}

	/// <summary>
	/// Nots the into coin.
	/// </summary>
	/// <param name="btnIndex">Button index.</param>
	void NotEnoghCoin(int btnIndex)
	{
		if (btnIndex == 1)
		{
		}
		else if (btnIndex == 2)
		{
		}
	}

	/// <summary>
	/// Mores the games.
	/// </summary>
	/// <param name="btnIndex">Button index.</param>
	void MoreGames(int btnIndex)
	{
		if (btnIndex == 1)
		{

			// Platforms not listed open nothing.
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					Application.OpenURL(PlayerManagment.AppStoreHomepage);
					break;
				case RuntimePlatform.Android:
					Application.OpenURL(PlayerManagment.PlayStoreHomepage);
					break;
				case RuntimePlatform.LinuxEditor:
					Application.OpenURL("http://www.gamestudio.example/");
					break;
				case RuntimePlatform.WindowsEditor:
					Application.OpenURL("http://www.gamestudio.example/");
					break;
				case RuntimePlatform.OSXEditor:
					Application.OpenURL("http://www.gamestudio.example/");
					break;
			}
		}
		else if (btnIndex == 2)
		{
		}
	}

	/// <summary>
	/// Rates the us.
	/// </summary>
	/// <param name="btnIndex">Button index.</param>
	void RateUs(int btnIndex)
	{
		if (btnIndex == 1)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{

				// The action query asks the App Store to open the review page directly.
				Application.OpenURL("itms-apps://itunes.apple.com/app/id" + PlayerManagment.IosAppId + "?action=write-review");
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				Application.OpenURL("market://details?id=" + PlayerManagment.BundleId);
			}
			// Stored on every platform, even when no store page was opened.
			DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KRateUsVersion, Application.version,true);
		}
		else if (btnIndex == 2)
		{
		}
	}

	/// <summary>
	/// Versions the update.
	/// </summary>
	/// <param name="btnIndex">Button index.</param>
	/// <param name="btnCondition">Button condition.</param>
	void VersionUpdate(int btnIndex, PopUpButtonSript.BtnCondition btnCondition)
	{
		// Index 2 is the Skip path. A soft update records the server version so later checks
		// compare against it, and a hard update writes nothing.
		if (btnIndex == 2)
		{
			if (btnCondition == PopUpButtonSript.BtnCondition.VersionSoft)
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersionAndroid,true);
				}
				else
				{
					// Every non-Android platform, editors included, stores the iOS version.
					DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersioniOS,true);
				}
			}
		}
		else if (btnIndex == 1)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL("itms-apps://itunes.apple.com/app/id" + PlayerManagment.IosAppId);
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				Application.OpenURL("market://details?id=" + PlayerManagment.BundleId);
			}
			if (btnCondition == PopUpButtonSript.BtnCondition.VersionSoft)
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersionAndroid,true);
				}
				else
				{
					DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersioniOS,true);
				}
			}
			else
			{
				// A hard update writes no skip version, so CheckUpdateAvailable shows the popup
				// again on the next resume.
				PlayerManagment.isHardUpdate = true;
			}
		}
	}

	public void AndroidPermission(int btnIndex)
	{
		if (btnIndex == 1)
		{
			PhoenixAndroidPermission.Instance.AndroidPermissionPage();
		}
	}
	
	public void MarketingImpression(int btnIndex)
	{
		if (btnIndex == 1)
		{
			// DateTime ticks are 100-nanosecond units, and the value is stored as text before the
			// interstitial wait starts.
			PlayerManagment.GameInterstitialTime = DateTime.Now.Ticks.ToString();
			PhoenixAds.Instance.WaitForInterstitialAds();
		}
	}

	/// <summary>
	/// Adblock the specified btnIndex.
	/// </summary>
	/// <param name="btnIndex">Button index.</param>
	void Adblock(int btnIndex)
	{
		if (btnIndex == 1)
		{
			PhoenixIAPSystem.Instance.PurchaseButton(PhoenixIAPSystem.TypePurchase.Adblock);
		}
		else
		{

		}
	}
}
