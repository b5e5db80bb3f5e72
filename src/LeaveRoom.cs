/*
 * Caches the HP component on the same object when it starts.
 */
using UnityEngine;

public class LeaveRoom : Photon.MonoBehaviour {
	public HP _HP;
	void Start () {
		_HP = gameObject.GetComponent<HP>();
	}
	void Update () {
	}
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
	}
}
