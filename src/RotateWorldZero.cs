using UnityEngine;

public class RotateWorldZero : MonoBehaviour {




    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Resets rotation every frame so the object stays upright whatever its parent's rotation.
        transform.rotation = Quaternion.Euler(0, 0,0);


    }
}
