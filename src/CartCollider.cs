/*
 * Pins its object back to its parent's origin whenever a physics collision touches it, stopping
 * the rigidbody while contact starts and lasts.
 */
using UnityEngine;

public class CartCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnCollisionEnter(Collision other) {
        Debug.Log("On Enter");
        // Zeroing both velocities and putting the body to sleep drops the momentum from the hit,
        // so it isn't carried on after the position reset.
        gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody>().Sleep();
        // Local position zero is the parent's origin, or the world origin if there is no parent.
        gameObject.transform.localPosition = Vector3.zero;
    }

    public void OnCollisionStay(Collision other) {
        Debug.Log("On Stay");
        gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody>().Sleep();
        gameObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// On exit only the position is reset; the velocities are left as they are.
    /// </summary>
    public void OnCollisionExit(Collision other) {
        gameObject.transform.localPosition = Vector3.zero;
    }

}
