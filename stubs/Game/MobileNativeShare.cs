// Stand-in for the device's share sheet: nothing to share to on this machine; prints what would be shared.
using UnityEngine;

public static class MobileNativeShare
{
    public static void ShareText(string text)
    {
        Debug.Log("share: " + text);
    }
}
