using UnityEngine;

public class SpawnDestoyer : MonoBehaviour
{   
    private void OnTriggerStay(Collider other)
    {
        // Stay fires every physics step while overlapping, so a Spawn or CheckPoint object is
        // removed even if it was already inside.
        if (other.gameObject.tag == "Spawn" || other.gameObject.tag == "CheckPoint")
        {
            Destroy(other.gameObject);
        }
    }  
}
