using System;
using System.Globalization;

using AlneZo;
using UnityEngine;

namespace AlneZo
{
	[Serializable]
	public class PhoenixSettings : ScriptableObject {
		public System.Collections.Generic.List<PhoenixGetKey> dbdata = new System.Collections.Generic.List<PhoenixGetKey>();
	}
}

/// <summary>
/// Special class for check app version available .
/// Here two model 1.Soft Version we request user for update.
/// 2.Hard version we force user for update without update no can play the game.
/// </summary>
public class VersionUpdater : MonoBehaviour  
{
	#region PublicPropherty
	
	public static VersionUpdater Instance;
	
	#endregion
	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Checks the update available.
	/// Here we compare current version with database version via Unity Application.version.
	/// We are checking local database version hard popup.
	/// If local version less than server version then process will be started.
	/// If Hard update = 1 its hard update otherwise soft update.
	/// </summary>
	public void CheckUpdateAvailable()
	{
		string hardpopupversion = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion);
		
		// A stored version equal to the running version skips the whole check.
		if (hardpopupversion != Application.version)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// An empty message ends the check before any popup.
				if (PlayerManagment.HardAnroidMsg == string.Empty)
				{
					return;
				}
				if (PlayerManagment.VersionAndroid == string.Empty)
				{
					// Empty strings are replaced with "1.0" because Convert.ToSingle throws
					// FormatException on empty input.
					PlayerManagment.VersionAndroid = "1.0";
				}
				if (hardpopupversion == string.Empty)
				{
					hardpopupversion = "1.0";
				}
				// InvariantCulture keeps "." as the decimal mark on every locale. Versions parse
				// as floats, so "1.10" equals "1.1", and a value such as "1.2.3" throws. Example:
				// server "1.2", app "1.1", stored "1.0" gives 1.2 > 1.1 and 1.0 <= 1.2, so the
				// popup shows.
				if (Convert.ToSingle(PlayerManagment.VersionAndroid, CultureInfo.InvariantCulture) > Convert.ToSingle(Application.version, CultureInfo.InvariantCulture) &&

					Convert.ToSingle(hardpopupversion, CultureInfo.InvariantCulture) <= Convert.ToSingle(PlayerManagment.VersionAndroid, CultureInfo.InvariantCulture))
				{
					// Only the exact string "1" forces the update, and any other value gives the
					// soft popup.
					if (PlayerManagment.HardAndroid == "1")
					{
						//show popup
						PlayerManagment.isHardUpdate = true;
						MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.VersionHard);
					}
					else
					{
						//show popup
						MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.VersionSoft);
					}
				}
			}
			else
			{
				// Covers iOS and also every editor platform.
				if (PlayerManagment.HardiOSMsg == string.Empty)
				{
					return;
				}
				if (PlayerManagment.VersioniOS == string.Empty)
				{
					PlayerManagment.VersioniOS = "1.0";
				}
				if (hardpopupversion == string.Empty)
				{
					hardpopupversion = "1.0";
				}
				if (Convert.ToSingle(PlayerManagment.VersioniOS, CultureInfo.InvariantCulture) > Convert.ToSingle(Application.version, CultureInfo.InvariantCulture) &&
					Convert.ToSingle(hardpopupversion, CultureInfo.InvariantCulture) <= Convert.ToSingle(PlayerManagment.VersioniOS, CultureInfo.InvariantCulture))
				{
					if (PlayerManagment.HardiOS == "1")
					{
						//show popup
						PlayerManagment.isHardUpdate = true;
						MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.VersionHard);
					}
					else
					{
						//show popup
						MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.VersionSoft);
					}
				}
			}
		}
	}

	/// <summary>
	/// Raises the application pause event. update check again
	/// </summary>
	/// <param name="isPause">If set to <c>true</c> is pause.</param>
	void OnApplicationPause(bool isPause)
	{
		// Runs on resume, so a pending update popup returns after the player comes back from the
		// store.
		if (!isPause)
		{
			CheckUpdateAvailable();
		}
	}
}
