/*
 * Spins its object on every physics step and shows one of two sprites chosen by TypeMel. While
 * linked to a resource controller, it adds one point per second for type 0 and two for type 1.
 * TypeMel is sent by the Photon owner and copied by other clients.
 */
using UnityEngine;

public class RotateAddPoint : Photon.MonoBehaviour {

public float SpeedRotate;


    public ControllerResourse _ControllerResourse;
    public float tm;

    public int TypeMel;

    public GameObject RotateSPR;

    public Sprite sprite1;
    public Sprite sprite2;

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {


        // The rotation is applied per fixed step and is not scaled by time, so SpeedRotate is
        // degrees per physics tick.
        transform.Rotate(Vector3.forward * -SpeedRotate);

    }

   void Update()
    {

        if(TypeMel==0 && RotateSPR.GetComponent<SpriteRenderer>().sprite != sprite1)
        {

            RotateSPR.GetComponent<SpriteRenderer>().sprite = sprite1;

        }

        if (TypeMel == 1 && RotateSPR.GetComponent<SpriteRenderer>().sprite != sprite2)
        {

            RotateSPR.GetComponent<SpriteRenderer>().sprite = sprite2;



        }



        if (_ControllerResourse != null)
        {
            
            tm += Time.deltaTime;

            if (tm >= 1)
            {
                if(TypeMel==0)
                {
                    _ControllerResourse.points++;
                }

            if (TypeMel == 1)
            {
                    _ControllerResourse.points+=2;

            }
                    // The timer resets for any TypeMel, so other values restart it without adding
                    // points.
                    tm = 0;
            }


        }






    }


    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {


            stream.SendNext(TypeMel);
        }
        else
        {
            TypeMel = (int)stream.ReceiveNext();
        }
    }
}
