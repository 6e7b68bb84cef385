// Stand-in for the store's purchase restore: no payments on this machine; there is never anything to restore.
using UnityEngine;

public class PhoenixIAPManager : MonoBehaviour
{
    public static PhoenixIAPManager Instatnce;

    void Awake()
    {
        Instatnce = this;
    }

    public void RestorePurchases()
    {
        Debug.Log("purchase: restore: nothing to restore");
    }
}
