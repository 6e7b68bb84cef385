using UnityEngine;

public class SpeedController : MonoBehaviour
{
    public static float Speed = 6.5f;


    void FixedUpdate()
    {
        // The static speed rises by 1/50 per second, from 6.5 to 7.7 after 60 seconds.
        Speed += Time.deltaTime / 50;
    }

    public void OnGameOver()
    {
        Speed = 6.5f;
    }
}
