/*
 * Holds an owner ID that the Photon owner sends and other clients copy into their instance.
 */
using UnityEngine;

public class PetsSinhoFasa : Photon.MonoBehaviour
{


    public int OwnerID;

	// Use this for initialization
	void Start () {






    }
	
	// Update is called once per frame
	void Update () {
	
	}



    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {


            stream.SendNext(GetComponent<PetsSinhoFasa>().OwnerID);
        
        }
        else
        {

            // The unboxing cast expects an int, which matches what the writer sends.
            GetComponent<PetsSinhoFasa>().OwnerID = (int)stream.ReceiveNext();
        }


    }


}
