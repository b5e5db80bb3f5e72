using UnityEngine;

public class BonFire : Photon.MonoBehaviour {

public int goTim;
/// <summary>
/// Countdown runs only while goTim is 0; past 180 seconds every client destroys the campfire.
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
if (tim > 180) {
		photonView.RPC ("networkDestroy", PhotonTargets.All, null);
}
}
	}
}
