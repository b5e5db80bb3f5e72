/*
 * Spins the object about its local Z axis by SpeedRotate degrees every frame, so the spin speed
 * depends on the frame rate.
 */
using UnityEngine;

public class MillAnimMenu : MonoBehaviour {

    public float SpeedRotate;

    void Start () {
	
	}
	
	void Update () {
          transform.Rotate(Vector3.forward * SpeedRotate);
	}
}
