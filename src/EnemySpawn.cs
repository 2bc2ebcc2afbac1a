/*
 * Every 1.8 seconds from Start, creates a random enemy prefab at a random child of the SpawnPoints
 * object, parented under the Enemys object.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour
{
    public GameObject[] Enemys;
    Vector2[] spawnPoints;
    Transform spTransform;
    public Transform EnemyPlace;
    void Start()
    {
        
    EnemyPlace=GameObject.FindGameObjectWithTag("Enemys").transform;
        spTransform=GameObject.FindGameObjectWithTag("SpawnPoints").transform;
        spawnPoints=new Vector2[spTransform.childCount];
        for (int  i = 0; i < spTransform.childCount; i++)
        {
         spawnPoints[i]= spTransform.GetChild(i).transform.localPosition;   
        }
        InvokeRepeating("SpawnEnemy",0,1.8f);
    }
    void SpawnEnemy()
    {
        Debug.Log("EnemySpawming!");
        Vector2 spawnPoint=spTransform.GetChild(Random.Range(0,spTransform.childCount)).localPosition;
        GameObject newEnemy=Instantiate(Enemys[Random.Range(0,Enemys.Length)],transform.localPosition,transform.localRotation);
        newEnemy.transform.parent=EnemyPlace;
        // Local position is set after parenting, so the spawn point's coordinates are read in the
        // Enemys object's space. Scale is reset because reparenting keeps world scale.
        newEnemy.transform.localPosition=spawnPoint;
        newEnemy.transform.localScale=new Vector3(1,1,1);

    }
}
