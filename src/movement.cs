/*
 * Pushes the body forward by a velocity change each physics step, and turns a Vertical or Jump
 * press into one upward impulse.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    public Rigidbody rb;
    public float forwardForce = 1000f;
    public float upwardForce = 5000f;
    public bool keypressed = false;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Vertical") || Input.GetButtonDown("Jump"))
        {
            // Held until the next FixedUpdate applies it, so a press read between physics steps
            // still takes effect. It is cleared after one impulse.
            keypressed = true;
        }
    }
    void FixedUpdate()
    {
        rb.AddForce(0, 0, forwardForce * Time.deltaTime, ForceMode.VelocityChange);

        if (keypressed == true)
        {
            rb.AddForce(0, upwardForce * Time.deltaTime, 0, ForceMode.Impulse);
            keypressed = false;
        }
        
        
    }
    void Delay()
    {
    }
}
