using UnityEngine;

/// <summary>
/// Adding this component also makes Unity add an InputManager.
/// </summary>
[ RequireComponent(typeof(InputManager))]
public class PlayerManager : MonoBehaviour
{
   
}
