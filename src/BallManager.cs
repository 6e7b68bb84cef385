using AlneZo;
using UnityEngine;

/// <summary>
/// Ball manager.
/// Holds the ball prefabs and the ball basement.
/// </summary>
public class BallManager : MonoBehaviour
{
	#region PublicPropherty

	public static BallManager Instance;

	public GameObject ClassicBall;
	public GameObject TerminationBall;
	public GameObject ExpansionBall;
	public GameObject GoRoundBall;
	public GameObject BallBasement;

	public bool IsCollide = true;

	#endregion
	/// <summary>
	/// Last instance to wake replaces Instance for all static callers.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}
}
