using UnityEngine;

public class Particle : MonoBehaviour
{

    Transform player;
    // Start is called before the first frame update
    void Start()
    {
        player=GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the player every frame so hit effects play at its position.
        transform.localPosition=player.localPosition;
    }
}
