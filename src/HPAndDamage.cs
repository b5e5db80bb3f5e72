/*
 * Tracks health for a networked object and drains a colliding player's HP when they belong to a
 * different clan. Update destroys the object once Hp reaches zero, and OnNameClan spreads the clan
 * name to all clients through the owner-checked RPC.
 */
using UnityEngine;


public class HPAndDamage : Photon.MonoBehaviour {

	
	public bool Player;
	public bool Damage;
	public int IdOwner = 0;
	public string ClanName;
	public int Hp = 15;
	// Use this for initialization
	void Start () {
	
	}
	
	[PunRPC]
	void networkDestroy() {
		Destroy(gameObject);
	}

	[PunRPC]
	void OnRPCNameClan(string _nameClan, int _idowner){
		if(gameObject.GetComponent<PhotonView>().ownerId == _idowner) {
			ClanName = _nameClan;
		}
	}


	// Update is called once per frame
	void Update () {
		if(Hp <= 0) {

			// GoGame 0 destroys it on all clients by RPC, 1 destroys only the local copy, and any
			// other value leaves it alive.
			if(PlayerPrefs.GetInt("GoGame") == 0){
			photonView.RPC("networkDestroy", PhotonTargets.All);
			}
			if(PlayerPrefs.GetInt("GoGame") == 1){
				networkDestroy();
			}


		}
	}
	void OnCollisionStay2D(Collision2D other2D){
		if( other2D.gameObject.tag == "PlayerGame" )
		{
			if(other2D.gameObject.GetComponent<PhotonView>().ownerId != IdOwner) {
				if(Player == false){
					if(Damage == true){
						// Damage lands when clans differ, or when both are empty; for example
						// "Red" versus "Blue" costs 2 HP each physics step of contact.
						if(ClanName != PlayerPrefs.GetString("MyNameClan")){
							other2D.gameObject.GetComponent<HP>()._HP -= 2f;
						}
						else if(PlayerPrefs.GetString("MyNameClan") == string.Empty){
							other2D.gameObject.GetComponent<HP>()._HP -= 2f;
						}
					}
					
				}
			}
		}
	}







	public void OnNameClan(){
		photonView.RPC("OnRPCNameClan", PhotonTargets.All, ClanName, gameObject.GetComponent<PhotonView>().ownerId);
	}

}
