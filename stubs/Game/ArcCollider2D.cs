// Stand-in for the outside arc-collider script, written from its callers: gives the points of an arc for an EdgeCollider2D.
using UnityEngine;

public class ArcCollider2D : MonoBehaviour
{
    public float radius;
    public float totalAngle;
    public int offsetRotation;

    /// <summary>
    /// Points of the arc around offset, from offsetRotation to offsetRotation + totalAngle degrees
    /// (counter-clockwise from +x), about one every 10 degrees, both ends included.
    /// </summary>
    public Vector2[] getPoints(Vector2 offset)
    {
        int segments = Mathf.CeilToInt(Mathf.Max(totalAngle / 10f, 1f));
        Vector2[] points = new Vector2[segments + 1];
        for (int i = 0; i <= segments; i++)
        {
            float angle = (offsetRotation + totalAngle * i / segments) * Mathf.Deg2Rad;
            points[i] = offset + new Vector2(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle));
        }
        return points;
    }
}
