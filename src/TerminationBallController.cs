/*
 * Moves a ball each physics step toward OverPoint while IsMove is set and toward EndPoint
 * otherwise, and its collisions decide scoring and game over. Hitting an "Obstacle" whose Image is
 * black destroys the ball and the obstacle's parent, lowers LevelManager.ColorCount and adds 1
 * point. When the count reaches zero, the next hidden element group is shown and its black targets
 * are counted. Any other obstacle color ends the game. Hitting a "Wall" of the ball's own color
 * adds 5 points, re-enables tapping and may change the level.
 */
using UnityEngine;
using AlneZo;

public class TerminationBallController : MonoBehaviour {

    public static TerminationBallController Instance;

    public bool IsMove;
    public GameObject OverPoint;
    public GameObject TargetPoint;
    public GameObject EndPoint;
    private bool isActivated = true;

    private void Awake()
    {
        Instance = this;
    }

    void FixedUpdate ()
    {
        // Inside FixedUpdate, Time.deltaTime holds the fixed step, so the ball moves at most 15
        // units per second, and MoveTowards stops it on the target instead of overshooting.
        if(IsMove)
            transform.position = Vector3.MoveTowards(transform.position, OverPoint.transform.position,15 * Time.deltaTime);
        else
            transform.position = Vector3.MoveTowards(transform.position, EndPoint.transform.position, 15 * Time.deltaTime);
           
    }

    void OnCollisionEnter2D (Collision2D hit)
    {
        if (hit.gameObject.tag == "Obstacle")
        {
            // Effects spawn at the obstacle's x and the ball's y, at z 0.
            Vector3 point = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);
            if (hit.gameObject.GetComponent<UnityEngine.UI.Image>().color == Color.black)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.PlayerTap, true);
                GameObject effect = Instantiate(PlayingScirpt.Instance.TargetPartical, point, Quaternion.identity);
                effect.transform.parent = GameManager.Instance.effect.transform;
                effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;
                effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;
                // Destroy is deferred to the end of the frame, so the rest of this handler,
                // including the ColorCount update and the score, still runs.
                Destroy(this.gameObject);
                Destroy(hit.transform.parent.gameObject);
                LevelManager.Instance.ColorCount--;
                // When the last black target is gone, the loop goes through ElementBasement's
                // children in order, destroying active groups, and activates the first inactive
                // one, then stops. Child 0 of that group is not counted, and each other child
                // whose first child has a black Image adds one to ColorCount. Example: a group
                // with children 0 to 3, where children 1 and 3 hold black images, sets ColorCount
                // to 2.
                if (LevelManager.Instance.ColorCount == 0)
                {
                    foreach (Transform childtransform in LevelManager.Instance.ElementBasement.transform)
                    {
                        if (childtransform.gameObject.activeSelf)
                        {
                            Destroy(childtransform.gameObject);
                        }
                        else
                        {
                            childtransform.gameObject.SetActive(true);
                            for (int j = 0; j < childtransform.transform.childCount; j++)
                            {
                                if (j != 0)
                                {
                                    if (childtransform.transform.GetChild(j).transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().color == Color.black)
                                    {
                                        LevelManager.Instance.ColorCount++;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                ScoreManager.Instance.AddScore(1);
            }
            else
            {
                Destroy(this.gameObject);
                PlayingScirpt.Instance.Tap = false;
                GameManager.Instance.GameOver();
                SoundManager.Instance.PlaySound(SoundManager.Instance.Gameover, true);
                GameObject effect = Instantiate(PlayingScirpt.Instance.GameoverParical, point, Quaternion.identity);
                effect.transform.parent = GameManager.Instance.effect.transform;
                // The game-over particles take the color of the obstacle that was hit, not the
                // ball's color.
                effect.GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<UnityEngine.UI.Image>().color;
                effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<UnityEngine.UI.Image>().color;
                effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<UnityEngine.UI.Image>().color;
            }
        }

        if (hit.gameObject.tag == "Wall")
        {
            Vector3 point = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);
            // A wall of any other color produces no effect, and the ball keeps its state.
            if (hit.gameObject.GetComponent<UnityEngine.UI.Image>().color == gameObject.GetComponent<SpriteRenderer>().color)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.lvlComplete, true);
                hit.gameObject.GetComponent<Animator>().Play("BallScaleAnim");
                GameObject effect = Instantiate(PlayingScirpt.Instance.LevelComPartical, point, Quaternion.identity);
                effect.transform.parent = GameManager.Instance.effect.transform;
                effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;
                effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = GameManager.Instance.TerminationThemeclr;
                Destroy(this.gameObject);
                // Clearing IsCollide lets only one ball trigger LevelChange until the flag is set
                // again.
                if (BallManager.Instance.IsCollide == true)
                {
                    BallManager.Instance.IsCollide = false;
                    LevelManager.Instance.LevelChange();
                }
                ScoreManager.Instance.AddScore(5);
                PlayingScirpt.Instance.Tap = true;
            }
        }
    }
}
