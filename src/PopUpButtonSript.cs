using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using AlneZo;

/// <summary>
/// This Scripts contain Information of all popup via class MessageClass.
/// Fill all Information from MessageInfo method.
/// </summary>
public class PopUpButtonSript : MonoBehaviour
{
	//list of all popup messages
	internal static List<MessageClass> msgList = new();
	/// <summary>
	/// One entry per popup, looked up by btnCondition. Empty button texts mark buttons the popup
	/// does not use.
	/// </summary>
	public class MessageClass
	{
		public string Message { get; set; }
		public string Title { get; set; }
		public string btnText1 { get; set; }
		public string btnText2 { get; set; }
		public string btnText3 { get; set; }
		/// <summary>
		/// ButtonClick picks its branch from this value, and so the button index passed to the
		/// handlers.
		/// </summary>
		public BtnType btnType { get; set; }
		public BtnCondition btnCondition { get; set; }
		public bool isInternet { get; set; }

	}
	/// <summary>
	/// Only some of these values get an entry in MessageInfo. UpdateItem on any other value changes
	/// no text.
	/// </summary>
	public enum BtnCondition
	{
		/// <summary>
		/// ButtonClick resets PlayerManagment.BtnCondition to None after every click.
		/// </summary>
		CompulsoryRating, StoreRatingButton, RatingButton, GoHome, ResetPage, HomeRemoveAds, MoreGamesShow, Internet, VersionHard, VersionSoft, AdblockActivate, AdblockActivated, AdblockAlreadyActivate, RestoreSuccessfull, UnlockDone, UnlockAlready, CharacterUnlock, CharacterNotEnoghCoin, None, SuccessImp, OneImp, CompleteImp, FailedImp, Testing, Permission, ClickFailed
	}
	public enum BtnType
	{
		/// <summary>
		/// ButtonClick has no branch for ThreeButton, so such a click only resets the pending
		/// condition.
		/// </summary>
		OneButton, TwoButton, ThreeButton
	}

	/// <summary>
	/// msgList is static and MessageInfo only appends to it, so every Start of an instance first
	/// empties it and then adds one full set of entries.
	/// </summary>
	void Start()
	{
		// Text built by concatenation, such as the game name and the impression counts, is fixed
		// when this runs. Later values reach the popup only through UpdateItem.
		msgList.Clear();
		MessageInfo();
	}
	/// <summary>
	/// Messages the info.
	/// Method for fill all popup informations.
	/// </summary>
	public void MessageInfo()
	{
		//internet popup
		msgList.Add(new MessageClass()
		{
			Title = "Warning",
			Message = ("Please check your internet connection."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.Internet,
			isInternet = true
		});
		//adblock already activated popup
		msgList.Add(new MessageClass()
		{
			Title = "Adblock",
			Message = ("Adblock already activated."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.AdblockAlreadyActivate,
			isInternet = true
		});
		//adblock activated popup
		msgList.Add(new MessageClass()
		{
			Title = "Adblock",
			Message = ("Adblock activated."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.AdblockActivated,
			isInternet = true
		});
		//unlock all popup
		msgList.Add(new MessageClass()
		{
			Title = "Unlock All",
			Message = ("Purchase done."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.UnlockDone,
			isInternet = false
		});
		//restore popup
		msgList.Add(new MessageClass()
		{
			Title = "Restore Purchase",
			Message = ("Restore Successfully."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.RestoreSuccessfull,
			isInternet = true
		});
		//adblock popup
		msgList.Add(new MessageClass()
		{
			Title = "AdBlock Forerever",
			Message = ("Do you want to proceed for active #AdBlock# forever?"),
			btnText1 = ("Yes, I'm Interested"),
			btnText2 = ("Not Now"),
			btnText3 = string.Empty,
			btnType = BtnType.TwoButton,
			btnCondition = BtnCondition.AdblockActivate,
			isInternet = true
		});
		//rating button
		msgList.Add(new MessageClass()
		{
			Title = "Rate " + PlayerManagment.GameName,
			Message = "Rate Game 5 star and write your review, that would help us a lot.",
			btnText1 = ("Rate Now!"),
			btnText2 = ("Later"),
			btnText3 = string.Empty,
			btnType = BtnType.TwoButton,
			btnCondition = BtnCondition.RatingButton,
			isInternet = false
		});
		//moregames
		msgList.Add(new MessageClass()
		{
			Title = "More Games",
			Message = "Do you want more amazing games like this?",
			btnText1 = ("Ok,Proceed"),
			btnText2 = ("No"),
			btnText3 = string.Empty,
			btnType = BtnType.TwoButton,
			btnCondition = BtnCondition.MoreGamesShow,
			isInternet = false
		});
		//versioncheck soft update
		msgList.Add(new MessageClass()
		{
			Title = "New Update Available",
			Message = ("We've made changes to the game that will improve your experience!"),
			btnText1 = ("Go,Proceed"),
			btnText2 = ("Skip"),
			btnText3 = string.Empty,
			btnType = BtnType.TwoButton,
			btnCondition = BtnCondition.VersionSoft,
			isInternet = false
		});
		//versioncheck hard update
		msgList.Add(new MessageClass()
		{
			Title = "New Update Available",
			Message = ("We've made changes to the game that will improve your experience!"),
			btnText1 = ("Go,Proceed"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.VersionHard,
			isInternet = false
		});
		//unlock all already purchased
		msgList.Add(new MessageClass()
		{
			Title = "Unlock All",
			Message = ("Already purchase."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.UnlockAlready,
			isInternet = false
		});
		//character
		msgList.Add(new MessageClass()
		{
			Title = "Coins",
			Message = ("Not Enogh Coins."),
			btnText1 = ("Ok"),
			btnText2 = ("Not Now"),
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.CharacterNotEnoghCoin,
			isInternet = false
		});
		//impression completed
		msgList.Add(new MessageClass()
		{
			Title = "Impression",
			Message = MarketingScript.InterstitialCount + " / " + MarketingScript.MarketInterCount + " Impression Complete",
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.OneImp,
			isInternet = false
		});
		//completeimp
		msgList.Add(new MessageClass()
		{
			Title = "Impression",
			Message = ("your impression complete.you can visit appropriate ads and complete your task."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.SuccessImp,
			isInternet = false
		});
		//faildimp
		msgList.Add(new MessageClass()
		{
			Title = "Click Failed",
			Message = ("You have to wait 10 sec for complete task."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.FailedImp,
			isInternet = false
		});
		//complete click
		msgList.Add(new MessageClass()
		{
			Title = "Click",
			Message = ("Task Successfully Complete."),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.CompleteImp,
			isInternet = false
		});

		//Permission
		msgList.Add(new MessageClass()
		{
			Title = "Permission",
			Message = ("If you reject permission, you can not use this service\n\nPlease turn on permissions at[Setting] > [Permission]"),
			btnText1 = ("Setting"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.Permission,
			isInternet = false
		});
		//clickfail
		msgList.Add(new MessageClass()
		{
			Title = "Click Failed",
			Message = ("complete " + MarketingScript.MarketInterCount + " impression before click"),
			btnText1 = ("Ok"),
			btnText2 = string.Empty,
			btnText3 = string.Empty,
			btnType = BtnType.OneButton,
			btnCondition = BtnCondition.ClickFailed,
			isInternet = false
		});
		// Same text and buttons as the RatingButton entry. ButtonClick sends both conditions to
		// RateUs.
		msgList.Add(new MessageClass()
		{
			Title = "Rate " + PlayerManagment.GameName,
			Message = "Rate Game 5 star and write your review, that would help us a lot.",
			btnText1 = ("Rate Now!"),
			btnText2 = ("Later"),
			btnText3 = string.Empty,
			btnType = BtnType.TwoButton,
			btnCondition = BtnCondition.CompulsoryRating,
			isInternet = false
		});
	}

	/// <summary>
	/// Replaces the Message of every entry with this condition and opens the popup only when
	/// isPopupShow is true. If no entry has the condition, nothing changes and no error is raised.
	/// </summary>
	public static void UpdateItem(BtnCondition btc, string msg, bool isPopupShow = false)
	{
		// Where returns every match, so duplicate entries added by repeated Start calls all get
		// the new text.
		foreach (MessageClass msgClass in msgList.Where(r => r.btnCondition == btc))
		{
			// Only Message changes. Title and button texts keep their MessageInfo values.
			msgClass.Message = msg;
		}

		if (isPopupShow)
		{
			MobileNativeRequest.NativeRequest(btc, false);
		}
	}
}
