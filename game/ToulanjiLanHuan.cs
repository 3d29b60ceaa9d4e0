/*
 * Shakes the object after any collision: each hit restarts a half-second window in which every
 * frame sets a random X tilt between −2 and 2 degrees.
 */
using UnityEngine;

public class ToulanjiLanHuan : MonoBehaviour {


	private float startTime;
	private bool isShaking;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isShaking) {
						if (Time.time - startTime < 0.5f) {
				float rotationX = Random.Range (-2f, 2f);
				gameObject.transform.rotation = Quaternion.Euler (new Vector3(rotationX, 0, 0));

								} else {
			
							// When the window ends, the rotation returns to level and shaking
							// stops until the next collision.
							gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
							isShaking = false;
						}
				}
	}

	void OnCollisionEnter(Collision collision){
		startTime = Time.time; 
		isShaking = true;
		}


}
