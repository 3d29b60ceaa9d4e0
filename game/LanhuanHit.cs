/*
 * Shakes this object for half a second after any collision by jittering its X rotation, then snaps
 * it back to (0, 180, 0).
 */
using UnityEngine;

public class LanhuanHit : MonoBehaviour {

    float startTime;
    bool isShaking = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (isShaking)
        {
            if (Time.time - startTime < 0.5f)
            {
                // A fresh random tilt between -2 and 2 degrees is picked every frame, while Y
                // stays fixed at 180.
                float x = Random.Range(-2.0f, 2.0f);
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(x, 180.0f, 0.0f));
            }
            else
            {
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));
                isShaking = false;
            }
        }
	}

    void OnCollisionEnter(Collision collision)
    {
        // A new collision during a shake restarts the half-second window.
        startTime = Time.time;
        isShaking = true;
    }
}
