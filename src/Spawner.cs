/*
 * Places pipe prefabs in a row along z at random heights each time Start runs. The player calls
 * Start again to extend the row.
 */
using UnityEngine;

public class Spawner : MonoBehaviour

{
    public GameObject Pipeprefab;
    public GameObject PipeprefabVariant;
    public float levelLenght = 3f;
    public float minZ = 10f;
    public float maxZ = 15f;
    public float  minY = 1f;
    public float maxY = 5f;
    public int numberOfPipes;

    /// <summary>
    /// Persists between Start calls, so each new batch continues from the z where the last batch
    /// ended, not from zero.
    /// </summary>
    private Vector3 spawnPosition;
    private Vector3 spawnPosition2;

    // Start is called before the first frame update
    public void Start()
    {
        for (int i = 0; i < numberOfPipes ; i++)
        {
            // Integer division picks the middle index for the variant prefab: 5 pipes gives index
            // 2 and 6 gives index 3.
            if(i == numberOfPipes / 2)
            {
                spawnPosition.z = spawnPosition.z + Random.Range(minZ, maxZ);
                spawnPosition.y = Random.Range(minY, maxY);
                Instantiate(PipeprefabVariant, spawnPosition, Quaternion.identity);
            }
            else
            {
                spawnPosition.z = spawnPosition.z + Random.Range(minZ, maxZ);
                spawnPosition.y = Random.Range(minY, maxY);
                Instantiate(Pipeprefab, spawnPosition, Quaternion.identity);
                spawnPosition2.z = spawnPosition.z;
            }
        }
        Debug.Log(spawnPosition2.z);
    }
    // Update is called once per frame
    void Update()
    {
 
    }
}
