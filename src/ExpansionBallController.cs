using AlneZo;
using UnityEngine;

/// <summary>
/// Expansion ball controller.
/// </summary>
public class ExpansionBallController : MonoBehaviour
{
	#region PublicPropherty
	public static ExpansionBallController Instance;

	public bool IsMove;
	public GameObject OverPoint;
	public GameObject TargetPoint;
	public GameObject EndPoint;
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
		if (IsMove)
		{
			// Forward travel is 20 units per second against 15 on the way back.
			transform.position = Vector3.MoveTowards(transform.position, OverPoint.transform.position,
				20 * Time.deltaTime);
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
			Vector3 pos = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);
			
			if (hit.gameObject.GetComponent<UnityEngine.UI.Image>().color == Color.black)
			{
				SoundManager.Instance.PlaySound(SoundManager.Instance.PlayerTap);
				GameObject effect = Instantiate(PlayingScirpt.Instance.TargetPartical, pos, Quaternion.identity);
				effect.transform.parent = GameManager.Instance.effect.transform;
				effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor =
					gameObject.GetComponent<SpriteRenderer>().color;
				effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor =
					gameObject.GetComponent<SpriteRenderer>().color;
				Destroy(gameObject);
				Destroy(hit.transform.parent.gameObject);
				ScoreManager.Instance.AddScore(1);
			}
			else
			{
				 
				// Destroy is deferred, so the effects below still spawn this frame.
				Destroy(gameObject);
				PlayingScirpt.Instance.Tap=false;
				GameManager.Instance.GameOver();
				SoundManager.Instance.PlaySound(SoundManager.Instance.Gameover);
				GameObject effect = Instantiate(PlayingScirpt.Instance.GameoverParical, pos, Quaternion.identity);
				effect.transform.parent = GameManager.Instance.effect.transform;
				// Only the effect's children are tinted, with the obstacle colour. The root keeps
				// its prefab colour.
				effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<UnityEngine.UI.Image>().color;
				effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = hit.gameObject.GetComponent<UnityEngine.UI.Image>().color;
			}
		}

		if (hit.gameObject.tag == "Wall")
		{
			
			Vector3 pos = new Vector3(hit.gameObject.transform.position.x, transform.position.y, 0);
			if (hit.gameObject.GetComponent<UnityEngine.UI.Image>().color == gameObject.GetComponent<SpriteRenderer>().color)
			{
				Vector3 _add = new Vector3(0.5f, 0.5f, 0.5f);

				// Each matching wall hit lowers the remaining count, and the ball's first child
				// label shows it.
				LevelManager.Instance.ElementCount -= 1;
				LevelManager.Instance.Ball.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text =
					LevelManager.Instance.ElementCount.ToString();
				// The last matching hit completes the level: it clears every child of
				// BallBasement, plays the wall animation and adds 5.
				if (LevelManager.Instance.ElementCount == 0)
				{
					SoundManager.Instance.PlaySound(SoundManager.Instance.lvlComplete);
					foreach (Transform child in BallManager.Instance.BallBasement.transform)
					{
						Destroy(child.gameObject);
					}

					hit.gameObject.GetComponent<Animator>().Play("BallScaleAnim");
					GameObject effect = Instantiate(PlayingScirpt.Instance.LevelComPartical, pos, Quaternion.identity);
					effect.transform.parent = GameManager.Instance.effect.transform;
					effect.transform.GetChild(0).GetComponent<ParticleSystem>().startColor =
						gameObject.GetComponent<SpriteRenderer>().color;
					effect.transform.GetChild(1).GetComponent<ParticleSystem>().startColor =
						GameManager.Instance.ExpansionThemeclr;
					LevelManager.Instance.LevelChange();
					ScoreManager.Instance.AddScore(5);
				}
				else
				{
					// Starts at child 1, so child 0 is never scaled or activated. Each active
					// child grows 0.5 on every axis, for example 1 to 1.5. The first inactive
					// child is switched on and the loop stops.
					for (int i = 1; i < LevelManager.Instance.ElementBasement.transform.childCount; i++)
					{
						if (LevelManager.Instance.ElementBasement.transform.GetChild(i).gameObject.activeSelf)
						{
							LevelManager.Instance.ElementBasement.transform.GetChild(i).gameObject.transform.localScale +=
								_add;
						}
						else
						{
							// The ball is destroyed only here. If every child from index 1 is
							// already active, it is not destroyed by this branch.
							Destroy(gameObject);
							LevelManager.Instance.ElementBasement.transform.GetChild(i).gameObject.SetActive(true);
							break;
						}
					}
				}

			}
			// Runs for every wall hit, matching or not.
			PlayingScirpt.Instance.Tap = true;
		}
	}
}
