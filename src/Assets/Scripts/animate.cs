/*
 * Patrols the object along x between about 275.4 and 279, reversing at each end, while spinning
 * its first child each frame.
 */
using UnityEngine;

public class animate : MonoBehaviour {

		
		public Vector3 x;
		public bool right = true;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		x.x = this.transform.position.x;
		x.y = this.transform.position.y;
		x.z = this.transform.position.z;

				
		transform.GetChild (0).Rotate (Vector3.up, 2f);


		// Direction flips only past 279 or below 275.4; at x 277 the current direction is kept.
		if (transform.position.x > 279f) {
			right = false;
				}
				if (transform.position.x < 275.4) {
						right = true;
				}

		if (transform.position.x >= 275f  && transform.position.x <= 279f  && right == true) {
	
			transform.Translate(Vector3.right * Time.deltaTime * 1.7f);
		} 
		if (transform.position.x >= 275.4) {
			if (transform.position.x <= 280f && right == false) {
								transform.Translate (Vector3.left * Time.deltaTime * 1.7f);
						}
				
		}
		
		}
}
