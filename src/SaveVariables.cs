using UnityEngine;

public class SaveVariables : Photon.MonoBehaviour {
    public Transform Head;
    public Animator _Animator;


    void Start()
    {


        // Only the local player's object links to the camera; each field is filled only while it
        // is null. Throws if no object is tagged NewCam.
        if (!photonView.isMine)
        {
            return;
        }

        if (GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().Head == null)
        {


            GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().Head = Head;

        }

        if (GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>()._Animator == null)
        {


            GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>()._Animator = _Animator;

        }

        if(GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().Player == null)
        {

            GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().Player = this.gameObject;
        }





    }

    void Update()
    {









    }


    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
       



    }


}
