using UnityEngine;

public class InputManager : MonoBehaviour
{
    private float halfScreenWidth;
    private float[] touchX;     // store multitouch

    void Start()
    {
        // Calculate half screen once at start
        halfScreenWidth = Screen.width / 2;

        touchX = new float[2];

        // initialize touchX
        touchX[0] = -1;
        touchX[1] = -1;
    }

    public void MapKeyBoardInput()
    {
    }
}
