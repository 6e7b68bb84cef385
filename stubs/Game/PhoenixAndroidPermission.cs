// Stand-in for the Android permission plugin: no device settings on this machine; prints the page it would open.
using UnityEngine;

public class PhoenixAndroidPermission : MonoBehaviour
{
    public static PhoenixAndroidPermission Instance;

    void Awake()
    {
        Instance = this;
    }

    public void AndroidPermissionPage()
    {
        Debug.Log("open: app permission settings");
    }
}
