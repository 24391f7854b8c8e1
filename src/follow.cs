using UnityEngine;

public class follow : MonoBehaviour
{
    public Transform Player;
    public float height;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // X is pinned to 0 and Y to a fixed height, so only Z tracks the player, staying 30 units
        // ahead of it.
        transform.position = new Vector3(0, height, Player.position.z + 30);
    }
}
