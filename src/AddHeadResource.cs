using UnityEngine;

public class AddHeadResource : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Checks again every frame until the controller's head is empty.
        if (GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerResourse>().Head == null)
        {
            GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerResourse>().Head = gameObject;
            // Removes only this script, ending the polling; the head object stays.
            Destroy(gameObject.GetComponent<AddHeadResource>());
        }
	}
}
