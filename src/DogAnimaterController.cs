/*
 * Passes a team dog's speed to the float named speed on this object's Animator, which Start looks
 * up, so calls must come after Start.
 */
using UnityEngine;

public class DogAnimaterController : MonoBehaviour {

	Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}

	public void dogMovement(float val) {
		anim.SetFloat("speed", val);
	}
}
