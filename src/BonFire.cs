using UnityEngine;

public class BonFire : Photon.MonoBehaviour {

public int goTim;
/// <summary>
/// Countdown runs only while goTim is 0; past 180 seconds the owner's client destroys the campfire on
/// every client.
/// </summary>
public float tim;
void Start () {
		
	}
	
[PunRPC]
private void networkDestroy() {
Destroy (gameObject);
}

	void Update () {
if (goTim == 0) {
tim = tim + Time.deltaTime;
if (tim > 180 && photonView.isMine) {
		photonView.RPC ("networkDestroy", PhotonTargets.All, null);
}
}
	}
}
