/*
 * Declares Photon sync and per-frame hooks for a player, but their bodies are empty, so apart from
 * setting firstTake on enable it changes no state.
 */
using UnityEngine;

public class PlayerSync : Photon.MonoBehaviour {
    
    Quaternion rotation;
    bool YesRot;
    bool firstTake;

    void OnEnable()
    {

        firstTake = true;
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }

    // Update is called once per frame
    void Update () {


        if (photonView.isMine)
        {

         
        }
           
       
        else
        {
          



        }




    }
}
