/*
 * Holds networked door state: health, owner, clan name and opening settings, with RPCs to set the
 * clan and destroy the door.
 */
using UnityEngine;

public class Door : Photon.MonoBehaviour {

	public bool Player;
	public bool Damage;
	public int IdOwner = 0;
	public string ClanName;
	public int Hp = 15;
	public int Open = 0;
	public float SpeedDoor = 5f;
	public GameObject DoorRot;
	void Start () {
	
	}

	[PunRPC]
	void networkDestroy() {
		Destroy(gameObject);
	}

	/// <summary>
	/// Only applies when the sender's id matches this view's owner, so a clan name can't land on
	/// another player's door.
	/// </summary>
	[PunRPC]
	void OnRPCNameClan(string _nameClan, int _idowner){
		if(gameObject.GetComponent<PhotonView>().ownerId == _idowner) {
		ClanName = _nameClan;
		}
	}



	
	void Update () {

	}
	









	public void OnNameClan(){
		// Sends this view's own owner id, so the match check passes on every client's copy.
		photonView.RPC("OnRPCNameClan", PhotonTargets.All, ClanName, gameObject.GetComponent<PhotonView>().ownerId);
	}
}
