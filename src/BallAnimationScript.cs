/*
 * Spins this object about its own Z axis on every physics step and, while Isrotate is set, also
 * orbits it around CenterObject and keeps its up direction pointing away from that center.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallAnimationScript : MonoBehaviour {

    public GameObject CenterObject;

    public bool Isrotate;
    public float speed = 0.5f;

    IEnumerator myrotate()
    {
        while (enabled)
        {
            transform.Rotate(0, 0, speed);
            yield return new WaitForSeconds(0.01f);
        }
    }

    void Start ()
    {
        
    }
	
	void FixedUpdate ()
    {
        // Scaled by Time.deltaTime, so speed acts as degrees per second instead of degrees per
        // step.
        this.transform.Rotate(0, 0, speed * Time.deltaTime);

        if (Isrotate)
        {
            transform.RotateAround(CenterObject.transform.position, new Vector3(0, 0, 1), speed * Time.deltaTime);
            Vector2 point = new Vector2(CenterObject.transform.position.x
                       - this.transform.position.x,
                       CenterObject.transform.position.y
                       - this.transform.position.y);
                       // point runs from this object to the center, so its negation makes the
                       // object face outward.
                       this.transform.up = -point;
        }
    }
}
