/*
 * Moves and turns its object from arrow-key input, and keeps the animation of every object in the
 * dogs array matched to the forward movement.
 */
using UnityEngine;

public class DogController : MonoBehaviour {

	///For Normal Movement
	float speed;
    public float torque;
	float current_speed;
	Animator anim;
	float vertical, horizontal;
    Rigidbody rb;
    public GameObject[] dogs;
    float turn;
		// Use this for initialization
	void Start () {
	    speed=12f;
	    rb=GetComponent<Rigidbody>();

    }
	
	// Update is called once per frame
	void Update () {
      
       
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Clamping the Vertical axis to 0..1 lets the up arrow move forward only; at speed 12
            // and an axis of 0.5 the object moves 6 units per second.
            current_speed = speed * Mathf.Clamp(Input.GetAxis("Vertical"), 0.0f, 1.0f);
            transform.Translate(Vector3.forward * Time.deltaTime * current_speed);
            // The animation gets the speed clamped to 0..1, so any speed of 1 or more plays at
            // full value.
            animationSpeed(Mathf.Clamp(current_speed, 0f, 1f));
        }

        if (Input.GetKeyUp(KeyCode.UpArrow)) {
            animationSpeed(0f);
        }


        // The down arrow only stops the animation and moves nothing.
        if (Input.GetKey(KeyCode.DownArrow))
        {
            animationSpeed(0f);

        }


        // The sign of the Horizontal axis sets the direction, turning up to one degree per frame.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            turn = Input.GetAxis("Horizontal");
            transform.Rotate(0, turn, 0);
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            turn = Input.GetAxis("Horizontal");
            transform.Rotate(0, turn, 0);
        }

     


    }

    /// <summary>
    /// Every entry in dogs must carry a DogAnimaterController.
    /// </summary>
    void animationSpeed(float val) {
        for (int a = 0; a < dogs.Length; a++) {

            dogs[a].GetComponent<DogAnimaterController>().dogMovement(val);
        }

    }

   

}
