using System.Collections.Generic;
using UnityEngine;

public class GenerateColliders : MonoBehaviour
{
    public float zPosition;
    public float CameraDifferance=2f;
    Vector2 screenSize;
    private float colThickness = 1f;
    public static GenerateColliders Instance;
    void Awake ()
    {
        Instance = this;
    }
    void Start ()
    {
        // Screen.width * 5 / 1536 is integer division before the float assignment; at 1080 wide it
        // gives 3, so the view size is 3 / 2 + 5 = 6.5.
        float BroadSizeHalf = Screen.width * 5 / 1536 ;
        float CameraViewSize = BroadSizeHalf / 2 + 5f;
        // At exactly 1536 the formula would give 7.5, so this width is pinned to 5.
        if (Screen.width == 1536)  
            CameraViewSize = 5;

        // Set before the ScreenToWorldPoint calls below, which depend on the new size.
        Camera.main.orthographicSize = CameraViewSize;

        Dictionary<string, Transform> directions = new Dictionary<string, Transform>();
        directions.Add("Top", new GameObject().transform);
        directions.Add("Bottom", new GameObject().transform);
        directions.Add("Right", new GameObject().transform);
        directions.Add("Left", new GameObject().transform);

        Vector3 camPos = Camera.main.transform.position;
        // Half the visible width in world units; the full width becomes the top and bottom scale.
        screenSize.x = Vector2.Distance(Camera.main.ScreenToWorldPoint(new Vector2(0, 0)),
            Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0))) * 0.5f;

        screenSize.y = Vector2.Distance(Camera.main.ScreenToWorldPoint(new Vector2(0, 0)),
            Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height))) * 0.5f;

        foreach (KeyValuePair<string, Transform> item in directions)
        {
            item.Value.gameObject.AddComponent<BoxCollider2D>();
            item.Value.name = item.Key + "Collider";
            item.Value.parent = transform;

            if (item.Key == "Left" || item.Key == "Right")
                item.Value.localScale = new Vector3(colThickness, screenSize.y * 2, colThickness);
            else // Top or Bottom
                item.Value.localScale = new Vector3(screenSize.x * 2, colThickness, colThickness);
        }

        // Shifting by half the thickness puts each collider's inner face on the screen edge.
        directions["Right"].position = new Vector3(camPos.x + screenSize.x + directions["Right"].localScale.x * 0.5f,
            camPos.y, zPosition);

        directions["Left"].position = new Vector3(camPos.x - screenSize.x - directions["Left"].localScale.x * 0.5f,
            camPos.y, zPosition);

        directions["Top"].position = new Vector3(camPos.x, camPos.y + screenSize.y + directions["Top"].localScale.y * 0.5f,
            zPosition);

        directions["Bottom"].position = new Vector3(camPos.x, camPos.y - screenSize.y - directions["Bottom"].localScale.y * 0.5f,
            zPosition);
    }
}
