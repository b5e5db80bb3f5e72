using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a health bar glued to a target and syncs its clan label over the network.
/// </summary>
public class HPBarPosition : Photon.MonoBehaviour {
	
	public Transform ObjectPositions;
	public Text TextNickName, TextClan;
	public Image ImageBar, ImageBarArmor;
	public GameObject ImageBarArmorParent;
	
	void Start () {
		if (photonView.isMine){
			if (PlayerPrefs.GetString ("MyNameClan") != string.Empty) {
			}
		}
	}

	void Update () {

		// A destroyed target compares equal to null in Unity, so the bar removes itself with it.
		if (ObjectPositions != null) {
			transform.position = ObjectPositions.position;
		}else{
			Destroy(gameObject);
		}
	}

	void FixedUpdate(){

	}

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		// The owner writes the clan text and the other clients read it in the same order.
		if (stream.isWriting) {
			stream.SendNext(TextClan.text);
		}
		else {
			TextClan.text = (string) stream.ReceiveNext();
		}
	}
	}
