using UnityEngine;

/// <summary>
/// Target that first slides to one side point, then moves back and forth on x between LeftPos and
/// RightPos while the game is Playing.
/// </summary>
public class SpawnController : MonoBehaviour
{
	
    public Transform RightPos;
    public Transform LeftPos;
    public float SpawnSpeed;
    bool towards = true;
    bool isAnimation = true;
    public bool IsLeftAnim = true;
    private  Rigidbody parentRigid;
    public GameObject PartilceDestroyer;
    public ParticleSystem particleSystem1;
    public ParticleSystem particleSystem2;
    public ParticleSystem particleSystem3;
    public Texture StarTexture;

    private void Start()
    {
        parentRigid = GetComponent<Rigidbody>();
    }
    private void FixedUpdate()
	{
		if (GameManager.Instance.GameState == GameState.Playing)
		{
			if (isAnimation)
			{
				if (IsLeftAnim)
				{
					// The entry slide runs at a fixed 20 units per second. MoveTowards stops
					// exactly at the point, so the 0.2 check is reached.
					float step = 20 * Time.deltaTime;
					transform.position =
						Vector3.MoveTowards(transform.position, LeftPos.position, step);
					if (Vector3.Distance(transform.position, LeftPos.position) < 0.2f)
					{
						isAnimation = false;
						towards = true;
					}
				}
				else
				{
					float step = 20 * Time.deltaTime;
					transform.position =
						Vector3.MoveTowards(transform.position, RightPos.position, step);
					if (Vector3.Distance(transform.position, RightPos.position) < 0.2f)
					{
						isAnimation = false;
						towards = false;
					}
				}
			}
			else
			{
				if (towards)
				{

					// Motion is along x only, so the 0.2 checks pass only if both side points
					// share the target's y and z. At SpawnSpeed 7 and a 0.02 s step each move is
					// 0.14, under the 0.4 wide window.
					transform.position += new Vector3(-1, 0, 0) * SpawnSpeed * Time.deltaTime;
					if (Vector3.Distance(transform.position, LeftPos.position) < 0.2f)
					{
						towards = false;
					}
				}
				else
				{
					transform.position += new Vector3(1, 0, 0) * SpawnSpeed * Time.deltaTime;
					if (Vector3.Distance(transform.position, RightPos.position) < 0.2f)
					{
						towards = true;
					}

				}

			}
		}
	}
}
