using UnityEngine;

public class coin_script : MonoBehaviour {
	private PlayerClickListener x;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		// Turns 2 degrees per frame about the local forward axis, so speed depends on frame rate.
		transform.Rotate (Vector3.forward, 2f);
	}

	void OnTriggerEnter(Collider other){
	
	}
}
