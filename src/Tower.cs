/*
 * Runs a networked tower that spins its Bshna part and fires four StrelaPrefab copies on all
 * clients. It fires every 2.5 seconds while an enemy player stays in its trigger. IDowner, synced
 * from the owning client, is compared with the ownerId on each PlayerGame-tagged object's
 * PhotonView to tell enemies from the owner.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tower : Photon.MonoBehaviour
{
    public int IDowner;
    public GameObject StrelaPrefab;
    public GameObject spawnstrel1;
    public GameObject spawnstrel2;
    public GameObject spawnstrel3;
    public GameObject spawnstrel4;
    public GameObject Bshna;
    public float tm;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Turns Bshna -2 degrees about z each physics step, which is 100 degrees per second at
        // Unity's default 0.02 s fixed step.
        Bshna.transform.Rotate(Vector3.forward * -2);

    }
    void Update()
    {

    }



    void OnTriggerStay2D(Collider2D other2D)
    {


        if (other2D.gameObject.tag == "PlayerGame" && other2D.gameObject.GetComponent<PhotonView>().ownerId != IDowner)
        {


            // tm grows only while some enemy stays in range, and several enemies in range all add
            // to the same timer.
            tm += Time.deltaTime;
            // At 0.02 s per stay call, about the 126th call takes tm to 2.52 and fires.
            if (tm > 2.5f)
            {

                // Every client sees the enemy, so only the client that owns the tower sends the RPC,
                // once for all.
                if (photonView.isMine)
                {

                    photonView.RPC("OnSpawnStrel", PhotonTargets.All, GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().Player.GetComponent<PhotonView>().ownerId);

                }

                // Every client resets its own timer here, not just the owner.
                tm = 0;
            }

        }

    }
    /// <summary>
    /// Runs on every client through PhotonTargets.All, and each client creates local copies at the
    /// four spawn points' positions and rotations.
    /// </summary>
    [PunRPC]
    void OnSpawnStrel(int ownerID)
    {
        Instantiate(StrelaPrefab, spawnstrel1.transform.position, spawnstrel1.transform.rotation);

        Instantiate(StrelaPrefab, spawnstrel2.transform.position, spawnstrel2.transform.rotation);


        Instantiate(StrelaPrefab, spawnstrel3.transform.position, spawnstrel3.transform.rotation);


        Instantiate(StrelaPrefab, spawnstrel4.transform.position, spawnstrel4.transform.rotation);

    }



    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {

            // The owner writes IDowner so remote copies use the same value in the enemy check.
            stream.SendNext(GetComponent<Tower>().IDowner);

        }
        else
        {
            GetComponent<Tower>().IDowner = (int)stream.ReceiveNext();
        }
    }
}
