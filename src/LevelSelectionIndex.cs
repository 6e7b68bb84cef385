using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionIndex : MonoBehaviour
{
    /// <summary>
    /// Zero-based level index, read by LevelSelectionScript when the button is clicked.
    /// </summary>
    public int ButtonIndex;
    public Text LevelText;
    public GameObject LockedImage;
}
