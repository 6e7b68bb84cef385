// Stand-in for the store's billing: no payments on this machine; every purchase stays unpaid.
using UnityEngine;

public class PhoenixIAPSystem : MonoBehaviour
{
    public static PhoenixIAPSystem Instance;

    public enum TypePurchase
    {
        UnlockAll,
        Adblock
    }

    void Awake()
    {
        Instance = this;
    }

    public void PurchaseButton(TypePurchase type)
    {
        Debug.Log("purchase: " + type + ": not paid");
    }
}
