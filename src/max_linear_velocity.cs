using UnityEngine;

public class max_linear_velocity : MonoBehaviour {

    public float max;
    Rigidbody rb;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();
    }
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {

        if(rb.velocity.magnitude > max)
        {
            rb.velocity = rb.velocity.normalized * max;
        }
		
	}
}
