using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The hero's items and resources, kept on the NewCam object beside ControllerHero.
/// </summary>
public class ControllerResourse : MonoBehaviour {
public GameObject Head;
public GameObject Axe1;
public GameObject Axe2;
public GameObject Bow;
public GameObject Bow2;
public GameObject Gun;
public GameObject Hands;
public int wood;
public int stone;
public int food;
public int points;
public int TypeBow;
public int TypeAxe;
public int GunYes;
public int ModeItem;

// 1 leaves the room and returns to the menu scene.
public void OnSelectMenuOver(int nm) {
if (nm == 1) {
PhotonNetwork.LeaveRoom();
SceneManager.LoadScene("MenuMoo");
}
}
}
