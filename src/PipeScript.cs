using UnityEngine;

public class PipeScript : MonoBehaviour
{
    public float delay = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider info)
    {
        // Removes the pipe delay seconds after anything enters its trigger, to drop pipes already
        // passed.
        Invoke("Delete", delay);
    }
    void Delete()
    {
        Destroy(gameObject);
    }
}
