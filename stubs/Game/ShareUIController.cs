// Stand-in for the screenshot share plugin: no share sheet on this machine; prints what would be shared.
using UnityEngine;

public class ShareUIController : MonoBehaviour
{
    public static ShareUIController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Share()
    {
        Debug.Log("share: screenshot of the game");
    }
}
