/*
 * Turns on one of three pet objects at random and adds food to a resource controller every ten
 * seconds. It also sends which pets are active over Photon, so other clients show the same pet.
 */
using UnityEngine;

public class PETS : Photon.MonoBehaviour{


    public GameObject Pet1;
    public GameObject Pet2;
    public GameObject Pet3;


    public ControllerResourse _ControllerResourse;
    public float tm;

	// Use this for initialization
	void Start () {

        // The integer form of Random.Range excludes its upper bound, so Pets is 0, 1 or 2, and
        // exactly one pet is switched on here.
        int Pets = Random.Range(0, 3);

        if (Pets == 0)
        {
            Pet1.SetActive(true);
        }
        if (Pets == 1)
        {
            Pet2.SetActive(true);
        }
        if (Pets == 2)
        {
            Pet3.SetActive(true);
        }
    }
	
	 void FixedUpdate () {




    
    
    
    }


    void Update()
    {

        if (_ControllerResourse != null)
        {

            tm += Time.deltaTime;

            if (tm >= 10)
            {

                _ControllerResourse.food += 2;
                // Resetting to zero instead of subtracting 10 drops any overshoot: a tm of 10.03
                // starts the next period at 0.
                tm = 0;
            }


        }


    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {


            stream.SendNext(Pet1.activeSelf);
            stream.SendNext(Pet2.activeSelf);
            stream.SendNext(Pet3.activeSelf);
        }
        else
        {

            // The read order must match the write order above. Incoming values overwrite the
            // random pick this copy made in Start.
            Pet1.SetActive((bool)stream.ReceiveNext());
            Pet2.SetActive((bool)stream.ReceiveNext());
            Pet3.SetActive((bool)stream.ReceiveNext());
            


        }


    }


}
