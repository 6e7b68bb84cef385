// Stand-in for the device's native dialog: no dialog on this machine; prints the popup and its buttons.
using System.Linq;
using UnityEngine;

public static class MobileNativeRequest
{
    /// <summary>
    /// Opens the popup of this condition from PopUpButtonSript.msgList; none there: shows nothing.
    /// </summary>
    public static void NativeRequest(PopUpButtonSript.BtnCondition btnCondition, bool isCustom = false)
    {
        PopUpButtonSript.MessageClass entry = PopUpButtonSript.msgList.FirstOrDefault(m => m.btnCondition == btnCondition);
        if (entry == null)
        {
            return;
        }
        PlayerManagment.BtnCondition = btnCondition;
        PlayerManagment.BtnType = entry.btnType;

        string buttons = string.Empty;
        string[] texts = ButtonTexts(entry);
        for (int i = 0; i < texts.Length; i++)
        {
            if (!string.IsNullOrEmpty(texts[i]))
            {
                buttons += (buttons == string.Empty ? string.Empty : " ") + "[" + (i + 1) + "] " + texts[i];
            }
        }
        Debug.Log("popup: " + entry.Title + ": " + entry.Message);
        Debug.Log("popup: " + buttons);
    }

    static string[] ButtonTexts(PopUpButtonSript.MessageClass entry)
    {
        return entry == null ? new string[0] : new[] { entry.btnText1, entry.btnText2, entry.btnText3 };
    }

    /// <summary>
    /// The player presses button N of the open popup; a number it does not show does nothing.
    /// </summary>
    public static void PressButton(int button)
    {
        string[] texts = ButtonTexts(PopUpButtonSript.msgList.FirstOrDefault(m => m.btnCondition == PlayerManagment.BtnCondition));
        if (button < 1 || button > texts.Length || string.IsNullOrEmpty(texts[button - 1]))
        {
            return;
        }
        PopUpButtonCondition.Instance.ButtonClick(PlayerManagment.BtnCondition, button == 1 ? PopUpButtonSript.BtnType.OneButton : PopUpButtonSript.BtnType.TwoButton);
    }
}
