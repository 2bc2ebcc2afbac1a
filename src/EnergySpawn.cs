/*
 * Every 1.6 seconds, creates an energy pickup under the Enemys object at a random point within the
 * canvas size, centred on that parent's origin.
 */
using UnityEngine;

public class EnergySpawn : MonoBehaviour
{
    public RectTransform canvas;
    Transform enemyPlace;
    public GameObject energyObj;


    // Start is called before the first frame update
    void Start()
    {
        enemyPlace=GameObject.FindGameObjectWithTag("Enemys").transform;
        InvokeRepeating("SpawnEnergy",0,1.6f);
    }
    void SpawnEnergy()
    {
        float minCanvasX=-canvas.sizeDelta.x/2;
        float maxCanvasX=canvas.sizeDelta.x/2;
        float minCanvasY=-canvas.sizeDelta.y/2;
        float maxCanvasY=canvas.sizeDelta.y/2;
        // For an 800 by 600 canvas, x is drawn from -400 to 400 and y from -300 to 300.
        float randomX=Random.Range(minCanvasX,maxCanvasX);
        float randomY=Random.Range(minCanvasY,maxCanvasY);
        GameObject energy=Instantiate(energyObj,transform.localPosition,transform.localRotation);
        energy.transform.parent=enemyPlace;
        energy.transform.localPosition=new Vector3(randomX,randomY,0);
        energy.transform.localScale=new Vector3(1,1,1);
    }
}
