using UnityEngine;

public class followPlayer : MonoBehaviour
{
    public Transform Player;
    public Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Offset is added in world space, so the view does not turn when the player rotates.
        transform.position = Player.position + offset;
    }
}
