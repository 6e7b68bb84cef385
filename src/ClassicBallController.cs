using AlneZo;
using System.Collections;
using UnityEngine;
/// <summary>
/// Classic ball controller.
/// </summary>
public class ClassicBallController : MonoBehaviour
{
	#region PublicPropherty
	public static ClassicBallController Instance;

	public bool IsMove;
	public GameObject OverPoint;
	public GameObject EndPoint;
	public GameObject TargetPoint;
	#endregion

	private bool isActivated = true;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Ball will be movemet happen from here.
	/// </summary>
	void FixedUpdate()
	{
		// IsMove chooses the target: OverPoint while true and EndPoint otherwise.
		if (IsMove)
		{
			// In FixedUpdate, Time.deltaTime is the fixed step. At 0.02 s the ball moves 0.3 units
			// per step, 15 units per second, and never past the target.
			transform.position = Vector3.MoveTowards(transform.position, OverPoint.transform.position,
				15 * Time.deltaTime);
		}
		else
		{
			transform.position = Vector3.MoveTowards(transform.position, EndPoint.transform.position,
				15 * Time.deltaTime);
		}
	}

	/// <summary>
	/// If ball move front side object called this method.
	/// </summary>
	/// <param name="hit">Collision.</param>
	void OnCollisionEnter2D(Collision2D hit)
	{
		if (hit.gameObject.tag == "Obstacle")
		{
			// Effects spawn at the obstacle's x and the ball's own y.
			Vector3 pos = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);
			// Unity colour equality is near-equality. Only a black obstacle scores 1, and any
			// other obstacle colour ends the game.
			if (hit.gameObject.GetComponent<UnityEngine.UI.Image>().color == Color.black)
			{
				SoundManager.Instance.PlaySound(SoundManager.Instance.PlayerTap);
				GameObject effect = Instantiate(PlayingScirpt.Instance.TargetPartical, pos, Quaternion.identity);
				effect.transform.parent = GameManager.Instance.effect.transform;
				effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor =
					gameObject.GetComponent<SpriteRenderer>().color;
				effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor =
					gameObject.GetComponent<SpriteRenderer>().color;
				// Destroy takes effect at the end of the frame, so the lines below still run on
				// this ball.
				Destroy(gameObject);
				// Removes the obstacle's parent, so the whole group goes with it.
				Destroy(hit.transform.parent.gameObject);
				ScoreManager.Instance.AddScore(1);
			}
			else
			{
				// Tap stays false after game over and is set true again only by a matching wall.
				PlayingScirpt.Instance.Tap=false;
				GameManager.Instance.GameOver();
				SoundManager.Instance.PlaySound(SoundManager.Instance.Gameover);
				GameObject effect = Instantiate(PlayingScirpt.Instance.GameoverParical, pos, Quaternion.identity);
				effect.transform.parent = GameManager.Instance.effect.transform;
				effect.GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;
				effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<UnityEngine.UI.Image>().color;
				effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<UnityEngine.UI.Image>().color;
				Destroy(gameObject);
			}
		}

		if (hit.gameObject.tag == "Wall")
		{
			Vector3 pos = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);
			// Only a wall matching the ball's colour completes the level. Other walls do nothing
			// here.
			if (hit.gameObject.GetComponent<UnityEngine.UI.Image>().color ==
				gameObject.GetComponent<SpriteRenderer>().color)
			{
				SoundManager.Instance.PlaySound(SoundManager.Instance.lvlComplete);
				hit.gameObject.GetComponent<Animator>().Play("BallScaleAnim");
				GameObject effect = Instantiate(PlayingScirpt.Instance.LevelComPartical, pos, Quaternion.identity);
				effect.transform.parent = GameManager.Instance.effect.transform;
				effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor =
					gameObject.GetComponent<SpriteRenderer>().color;
				effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor =
					GameManager.Instance.ClassicThemeclr;
				Destroy(gameObject);
				// Destroy waits until the end of the frame. Deactivating hides the ball at once
				// and stops further collisions this frame.
				gameObject.SetActive(false);
				LevelManager.Instance.LevelChange();
				PlayingScirpt.Instance.Tap = true;
				// A level completion is worth 5, against 1 for an obstacle.
				ScoreManager.Instance.AddScore(5);
			}
		}
	}

	#region Animaation

	IEnumerator DelayGameover()
	{
		yield return new WaitForSeconds(0.65f);
	}
	#endregion
}
