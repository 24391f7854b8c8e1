/*
 * Ends the game when the player drops below y -1 or hits something, then freezes the body after a
 * delay. Each trigger entered adds a point, and "Detectmiddle" makes the Spawner add pipes.
 */
using UnityEngine;

public class player : MonoBehaviour
{
    public movement movement;
    public Rigidbody rb;
    private float delay = 2f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (rb.position.y < -1f)
        {
            FindObjectOfType<GameManager>().EndGame();
            Invoke("Freeze", delay);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        movement.enabled = false;
        // Movement stops at once, but the body keeps moving under physics for delay seconds before
        // all constraints freeze it.
        Invoke("Freeze", delay);
        FindObjectOfType<GameManager>().EndGame();

    }

     void OnTriggerEnter(Collider other)
    {
        FindObjectOfType<GameManager>().counter();
        Debug.Log(other.name);
        if (other.name == "Detectmiddle")
        {
            FindObjectOfType<Spawner>().Start();
        }

    }
    void Freeze()
    {
        rb.constraints = RigidbodyConstraints.FreezeAll;
    }
}
