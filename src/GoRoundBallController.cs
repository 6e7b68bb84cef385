/*
 * Moves a ball that orbits a central object with its parent, shoots toward a point, and resolves
 * what it hits. Start places the parent on a circle around the level's main object, and
 * FixedUpdate then runs up to three motions: a shot toward OverPoint, a return to the parent, and
 * the orbit. A black obstacle is destroyed and scores 1, and the ball goes back to orbiting. Any
 * other obstacle ends the game. A wall of the ball's own colour scores 5 and changes the level.
 */
using AlneZo;
using UnityEngine;
using UnityEngine.UI;

public class GoRoundBallController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken controller.
    /// </summary>
    public static GoRoundBallController Instance;
    public float speed = 50.0f;
    private bool isActivated = true;
    public bool IsMove;
    public bool Isrotate = true;

    public GameObject OverPoint;
    public GameObject TargetPoint;
    public GameObject CenterObject;

    public bool PosMove;
    Vector3 Pos;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Fixed angle 10 and radius 2.5 put the parent about 0.43 right of and 2.46 above the main
        // object.
        transform.parent.position = RandomCircle(LevelManager.Instance.mainObject.transform.position, 2.5f, 10);

        CenterObject = LevelManager.Instance.mainObject;
    }

    private void FixedUpdate()
    {
        if (IsMove)
        {
            // Moves at 15 units per second until a collision clears IsMove.
            transform.position = Vector3.MoveTowards(transform.position, OverPoint.transform.position, 15 * Time.deltaTime);
        }

        if (PosMove)
        {
            // Brings the ball back to its parent at 10 units per second after a hit. The 0.1
            // cutoff ends the return so it does not keep running on near-zero steps.
            transform.position = Vector3.MoveTowards(transform.position, transform.parent.position, 10 * Time.deltaTime);
            float dist = Vector3.Distance(transform.parent.position, transform.position);
            if (dist < 0.1f) { PosMove = false; }
        }

        if (Isrotate)
        {
            // Orbits the parent about the z axis at speed degrees per second, so the default is
            // 50.
            transform.parent.RotateAround(CenterObject.transform.position, new Vector3(0, 0, 1), speed * Time.deltaTime);
            Vector2 diff = new Vector2(CenterObject.transform.position.x - transform.parent.position.x, CenterObject.transform.position.y - transform.parent.position.y);
            // diff points from the parent to the centre, so negating it turns the parent's up axis
            // outward.
            transform.parent.up = -diff;
        }
    }

    /// <summary>
    /// Angle is in degrees, measured from +y toward +x; the same angle always gives the same point.
    /// </summary>
    public Vector3 RandomCircle(Vector3 center, float radius, float ang)
    {
        Vector3 pos;
        pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
        pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
        pos.z = center.z;
        return pos;
    }

    private void OnCollisionEnter2D(Collision2D hit)
    {
        if (hit.gameObject.tag == "Obstacle")
        {
            // Effects spawn at the obstacle's x but the ball's own y.
            Vector3 pos = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);

            // Only a black obstacle counts as a safe hit, and the particles take the ball's
            // colour.
            if (hit.gameObject.GetComponent<Image>().color == Color.black)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.PlayerTap, true, 1f);
                GameObject effect = Instantiate(PlayingScirpt.Instance.TargetPartical, pos, Quaternion.identity);
                effect.transform.parent = GameManager.Instance.effect.transform;
                effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;
                effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;

                // Removes the obstacle's parent, not only the collider that was struck.
                Destroy(hit.transform.parent.gameObject);

                // Stops the shot and restarts the orbit and the return together, so the ball
                // rejoins its parent.
                IsMove = false;
                Isrotate = true;
                PosMove = true;
                PlayingScirpt.Instance.Tap = true;

                ScoreManager.Instance.AddScore(1);
            }

            else
            {
                
                // Destroying the parent also removes this ball, and the explosion takes the
                // obstacle's colour.
                Destroy(transform.parent.gameObject);
                PlayingScirpt.Instance.Tap = false;
                GameManager.Instance.GameOver();

                SoundManager.Instance.PlaySound(SoundManager.Instance.Gameover, true, 1f);

                GameObject explosion = Instantiate(PlayingScirpt.Instance.GameoverParical, pos, Quaternion.identity);
                explosion.transform.parent = GameManager.Instance.effect.transform;
                explosion.GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<Image>().color;
                explosion.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<Image>().color;
                explosion.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<Image>().color;

            }
        }

        if (hit.gameObject.tag == "Wall")
        {
            Vector3 pos = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);

            // A wall of any other colour has no effect here.
            if (hit.gameObject.GetComponent<Image>().color == gameObject.GetComponent<SpriteRenderer>().color)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.lvlComplete, true, 1f);
                hit.gameObject.GetComponent<Animator>().Play("BallScaleAnim");
                GameObject effect = Instantiate(PlayingScirpt.Instance.LevelComPartical, pos, Quaternion.identity);
                effect.transform.parent = GameManager.Instance.effect.transform;

                effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;
                effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = GameManager.Instance.GoRoundThemeclr;

                Destroy(transform.parent.gameObject);

                LevelManager.Instance.LevelChange();

                PlayingScirpt.Instance.Tap = true;

                ScoreManager.Instance.AddScore(5);
            }
        }
    }
}
