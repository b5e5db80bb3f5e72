using UnityEngine;
using UnityEngine.UI;
public class RoomInfoButton : MonoBehaviour {

    public Text TextName;
    public Text TextCount;



    // Use this for initialization
    void Start () {



	}
	
	// Update is called once per frame
	void Update () {
	
	}

    
    public void OnConnect()
    {
        // Joins the room whose name is the button's label text, so that label must hold the exact
        // room name.
        PhotonNetwork.JoinRoom(TextName.text);


    }


}
