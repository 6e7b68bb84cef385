/*
 * Creates one spawn object per GenerateSpawn call by cloning the SpawnPrefabs template into
 * SpawnParent and tinting its three particle systems to its sprite colour. Each clone also gets a
 * random speed, a random left/right transform pair from spawnPOS and a random starting side.
 */
using UnityEngine;

public class SpawnGenerator : MonoBehaviour
{
    public static SpawnGenerator Instance;
    public GameObject SpawnPrefabs;
    public GameObject SpawnParent;
    public SpawnPosInfo[] spawnPOS;
    

    private void Awake()
    {
        Instance = this;
    }
    public void GenerateSpawn()
    {
        GameObject gm = Instantiate(SpawnPrefabs, SpawnPrefabs.transform.position, Quaternion.identity);
        gm.transform.position = SpawnPrefabs.transform.position;
        gm.transform.localScale = SpawnPrefabs.transform.localScale;
        gm.transform.rotation = SpawnPrefabs.transform.rotation;
        gm.transform.parent = SpawnParent.transform;
        SpawnController spawnController = gm.GetComponent<SpawnController>();
        // Reading .material gives each renderer its own material copy, so the tint affects only
        // this clone; both the shader's _TintColor and the particles' start colour take the sprite
        // colour.
        spawnController.particleSystem1.gameObject.GetComponent<ParticleSystemRenderer>().material.SetColor("_TintColor", spawnController.GetComponent<SpriteRenderer>().color);
        spawnController.particleSystem1.startColor = spawnController.GetComponent<SpriteRenderer>().color;
        spawnController.particleSystem2.gameObject.GetComponent<ParticleSystemRenderer>().material.SetColor("_TintColor", spawnController.GetComponent<SpriteRenderer>().color);
        spawnController.particleSystem2.startColor = spawnController.GetComponent<SpriteRenderer>().color;
        spawnController.particleSystem3.gameObject.GetComponent<ParticleSystemRenderer>().material.SetColor("_TintColor", spawnController.GetComponent<SpriteRenderer>().color);
        spawnController.particleSystem3.startColor = spawnController.GetComponent<SpriteRenderer>().color;
        // The float overload of Random.Range gives any speed from 2.5 to 7.
        spawnController.SpawnSpeed = Random.Range(2.5f, 7);
        // The integer overload excludes the maximum, so the index runs from 0 to spawnPOS.Length -
        // 1; an empty array yields 0 and the lookup throws.
        int randNumber = Random.Range(0, spawnPOS.Length);
        spawnController.LeftPos = spawnPOS[randNumber].LeftTransform;
        spawnController.RightPos = spawnPOS[randNumber].RightTransform;
        // Yields 0 or 1, so IsLeftAnim is true about half the time.
        randNumber = Random.Range(0, 2);
        spawnController.IsLeftAnim = randNumber == 1;
        gm.SetActive(true);
    }
}
