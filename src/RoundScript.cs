/*
 * Spins its GameObject about the z axis by spd × Speed degrees each frame while the game state is
 * Playing. When it starts, it grows the object in from zero scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoundScript : MonoBehaviour
{
    public static RoundScript Instance;
    public enum ClockType
    {
        ClockWise,
        AntiClockWise
    }
    public ClockType Type;
    public bool isActiveRound;
    public float Speed;
    public int spd;

    /// <summary>
    /// PlayStart replaces spd with +1 or -1 from Type, so any spd value assigned before Start does
    /// not survive.
    /// </summary>
    private void Start()
    {
        PlayStart();
        StartCoroutine(StartAnimation(this.gameObject));
    }
    private void Awake()
    {
        Instance = this;
    }
    public void PlayStart()
    {
        spd = Type == ClockType.ClockWise ? 1 : -1;
    }
    void Update()
    {
        MoveCircle();
    }
    
    public void MoveCircle()
    {
        if (GameManager.Instance.GameState == GameState.Playing)
        {
            gameObject.transform.Rotate(0, 0, spd * Speed);
        }
    }
    /// <summary>
    /// Raises x by 0.05 per step, with y kept proportional and z held at 1. Once x passes the saved
    /// scale, it snaps to that scale; a full x of 1 takes about 20 steps.
    /// </summary>
    IEnumerator StartAnimation(GameObject gm)
    {
        
        yield return new WaitForSeconds(0.01f);
        Vector3 fullScale = gm.transform.localScale;
        gm.transform.localScale = Vector3.zero;
        gm.SetActive(true);
        float scale = 0;
        while (gm.transform.localScale.x <= fullScale.x)
        {
            scale += 0.05f;
            gm.transform.localScale = new Vector3(scale, scale * fullScale.y, 1);
            yield return new WaitForSeconds(0.001f);
        }
        gm.transform.localScale = fullScale;
       
    }
}
