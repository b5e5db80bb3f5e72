/*
 * Wanders a pet toward random points, driven only on its owner's client.
 */
using UnityEngine;

public class IIPets : Photon.MonoBehaviour {
	public int gog = 0;
	public float speed;
	public float tm;
	public float tmnew;
	public Vector3 target;
	void Start () {
		speed = 1;
		tmnew = 5;
		
	}
	
	void Update () {



		// Runs once, after an owner id is assigned; gog switches to 1 even when the script is
		// being removed, because the component is destroyed only at the end of the frame.
		if(gameObject.GetComponent<PetsSinhoFasa>().OwnerID != 0 && gog == 0) {
			if(GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().Player.GetComponent<PhotonView>().ownerId != gameObject.GetComponent<PetsSinhoFasa>().OwnerID){
				Destroy(GetComponent<IIPets>());
					}
			gog = 1;
		}


		if(gog == 1){
			transform.position += transform.forward * speed * Time.deltaTime;
			// Only the slerped x angle survives, since the next line fixes y to 90 and z to -180.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(transform.position - target), 1 * Time.deltaTime);
			transform.rotation = Quaternion.Euler (transform.eulerAngles.x, 90, -180);


			tm += Time.deltaTime;
			// The first retarget comes after 5 seconds, then every 2 to 3 seconds.
			if(tm >= tmnew){
				// The integer overload excludes the maximum, so x falls in -67..37 and y in
				// -47..13.
				target = new Vector3 (Random.Range(-67,38),Random.Range(-47,14),0);
				tmnew = Random.Range(2f,3f);
				tm = 0;
			}
		}
	}


	public void OnCollisionEnter2D () {
		// A collision picks a new point at once and restarts the timer.
		target = new Vector3 (Random.Range(-67,38),Random.Range(-47,14),0);
		tm = 0;
	}

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		
	}







}
