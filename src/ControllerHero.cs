/*
 * Drives the local hero in a Photon room. It handles joystick movement and head rotation, weapon
 * switching and firing, the shop and store panels, the camera follow, an FPS readout, a shared
 * day/night cycle with zombie spawns, and a server-time label. Update advances the timers and the
 * day/night mode, FixedUpdate moves the hero and repeats bow shots, and UI buttons call
 * OnSmenWeapon, OnUse, OnMarket and OnSelectStore. Weapon state lives in typeGun, Use, BowInt and
 * fireGun, while ammo, weapon objects and bow or axe types come from the ControllerResourse on the
 * same GameObject. Shots and night or day changes go out as RPCs to all clients.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class ControllerHero : Photon.MonoBehaviour {
public GameObject _Camera;
public float speed;
public float speedRot;
public Image MoveImageJoy;
public Image UseBut;
public EasyJoystick rotateJoy;
public Transform Head;
/// <summary>
/// Axe swing flag sent to the animator every physics step: 1 while the axe is switched on in OnUse,
/// otherwise 0.
/// </summary>
public int Use;
public int TypeUse;
public int TypeObjectUse;
public Animator _Animator;
public AnimatorStateInfo _ASI;
public GameObject Player;
/// <summary>
/// Bow firing mode: 0 is idle, and 1 and 2 make FixedUpdate fire every 0.8 s while ammo lasts. 1
/// spends wood and stone, and 2 spends only stone.
/// </summary>
public int BowInt;
/// <summary>
/// Held weapon as set by OnSmenWeapon: 0 axe, 1 bow, 2 gun. OnUse branches on it.
/// </summary>
public int typeGun;
public int GunInt;
/// <summary>
/// Seconds since the last bow shot; it is reset to 0 at each 0.8 s check whether or not a shot
/// fired.
/// </summary>
public float tm;
public GameObject StrelaPrefab;
public GameObject StrelaPrefab2;
public GameObject BulletPrefab;
public GameObject spawnstrel;
public GameObject SpawnBullet;
public int TypAxeContrl;
public GameObject ImageFoneLoad;
public GameObject ShopMarket;
public GameObject MarketButton;
public Text TextFPS;
private float fps;
private float tmFPS;
public Image ImageSkins;
public Image ImageMarket;
public Image ImageChoose;
public Image ImageChooseSkinsWeapon;
public Sprite SpriteSkinsOn;
public Sprite SpriteSkinsOff;
public Sprite SpriteMarketOn;
public Sprite SpriteMarketOff;
public Sprite SpriteChooseOn;
public Sprite SpriteChooseOff;
public Sprite SpriteChooseSkinsWeaponOn;
public Sprite SpriteChooseSkinsWeaponOff;
public GameObject ParentSkins;
public GameObject ParentMarket;
public GameObject ParentChoose;
public GameObject ParentChooseSkroll;
public GameObject ParentChooseWeapon;

public Text TextTime;
/// <summary>
/// 1 while a GetTime request is running, so Update does not start another one; the coroutine sets
/// it back to 0 when it finishes.
/// </summary>
public int tmGet;
public float tmDate;
public int TM_DATE;
/// <summary>
/// Seconds spent in the current phase: day if ModeTime is 0, night if it is 1.
/// </summary>
public float TimeNight;
/// <summary>
/// Length of the day in seconds. Random.Range with int bounds excludes the top, so this is 250 to
/// 349.
/// </summary>
public int RandomNight;
public int ModeTime;
public GameObject ImageNight;
/// <summary>
/// Set only on the client whose code ran PhotonNetwork.Instantiate, so OnStartDay can remove that
/// zombie.
/// </summary>
public GameObject Zombie1;
public GameObject Zombie2;
public GameObject Zombie3;
public GameObject Zombie1Prefab;
public GameObject Zombie2Prefab;
public GameObject Zombie3Prefab;
public float TimeCountNight;
public int StartCount;
public GameObject ObjectPredupred;
/// <summary>
/// 1 while the gun is cooling down after a shot; FixedUpdate clears it after 0.8 s.
/// </summary>
public int fireGun;
public float guntm;

public BuyManager _BuyManager;
void Start () {
// The day length is picked once per session, so every day in this session lasts the same time.
RandomNight = Random.Range(250,350); 	
ImageFoneLoad.SetActive(true);
_Camera = GameObject.FindWithTag ("NewCam");

// Removes every BlockItems object whose PhotonView name matches no PlayerGame object's PhotonView
// name. If no players are found, every block is removed.
GameObject[] allBlocks = GameObject.FindGameObjectsWithTag("BlockItems");
foreach(GameObject block in allBlocks){
int Keep = 0;
GameObject[] allPlayers = GameObject.FindGameObjectsWithTag("PlayerGame");
	foreach(GameObject player in allPlayers){
	if (block.GetComponent<PhotonView>().name == player.GetComponent<PhotonView>().name) {
			Keep = 1;
			break;
	}
	}
	if (Keep == 0) {
		Destroy (block);
	}
}
ImageFoneLoad.SetActive (false);

tmGet = 1;
// Started by name so the first time label is fetched at once; tmGet = 1 blocks the Update timer
// until it returns.
StartCoroutine("GetTime");
}


[PunRPC]
public void OnStartNight() {
ModeTime = 1;
TimeNight = 0;
ImageNight.SetActive(true);

	// Every client gets this RPC; only the client that owns this view spawns, so the room gets one
	// zombie a night.
	if (!photonView.isMine) {
		return;
	}

	// The int range gives 0 to 3. Values 0 to 2 pick one of the three prefabs, and 3 matches no
	// branch.
	int RanN = Random.Range (0, 4);

	if (RanN == 0) {
		// x falls in -67..37 and y in -47..13, because the int overload excludes the upper bound.
		Zombie1 = PhotonNetwork.Instantiate (Zombie1Prefab.name,new Vector2(Random.Range(-67,38),Random.Range(-47,14)),Zombie1Prefab.transform.rotation, 0);
	}
	if (RanN == 1) {
		Zombie2 = PhotonNetwork.Instantiate (Zombie2Prefab.name,new Vector2(Random.Range(-67,38),Random.Range(-47,14)),Zombie2Prefab.transform.rotation, 0);
	}
		if (RanN == 2) {
		Zombie3 = PhotonNetwork.Instantiate (Zombie3Prefab.name,new Vector2(Random.Range(-67,38),Random.Range(-47,14)),Zombie3Prefab.transform.rotation, 0);
	}

}


[PunRPC]
public void OnStartDay() {
if (Zombie1 != null) {
// Each zombie's first child holds the PhotonView whose networkDestroy RPC removes it on every
// client.
Zombie1.transform.GetChild(0).gameObject.GetComponent<PhotonView> ().RPC ("networkDestroy", PhotonTargets.All, null);
}

if (Zombie2 != null) {
Zombie2.transform.GetChild(0).gameObject.GetComponent<PhotonView> ().RPC ("networkDestroy", PhotonTargets.All, null);
}

if (Zombie3 != null) {
Zombie3.transform.GetChild(0).gameObject.GetComponent<PhotonView> ().RPC ("networkDestroy", PhotonTargets.All, null);
}

ModeTime = 0;
TimeNight = 0;
ImageNight.SetActive(false);
}

/// <summary>
/// Takes a mode from outside, such as on joining, and shows the night overlay and the warning
/// object when it is night; it never hides them.
/// </summary>
public void CheckNight(int modeN) {
ModeTime = modeN;
if (ModeTime == 1) {
ImageNight.SetActive (true);
ObjectPredupred.SetActive (true);
}

}

/// <summary>
/// Spawns a zombie the same way as OnStartNight, but only if it is night and with no ownership
/// check, then hides the warning object.
/// </summary>
public void CheckGo(){
if (ModeTime == 1) {
ModeTime = 1;
TimeNight = 0;
ImageNight.SetActive(true);

	int RanN = Random.Range (0, 4);

	if (RanN == 0) {
		Zombie1 = PhotonNetwork.Instantiate (Zombie1Prefab.name,new Vector2(Random.Range(-67,38),Random.Range(-47,14)),Zombie1Prefab.transform.rotation, 0);
	}
	if (RanN == 1) {
		Zombie2 = PhotonNetwork.Instantiate (Zombie2Prefab.name,new Vector2(Random.Range(-67,38),Random.Range(-47,14)),Zombie2Prefab.transform.rotation, 0);
	}
		if (RanN == 2) {
		Zombie3 = PhotonNetwork.Instantiate (Zombie3Prefab.name,new Vector2(Random.Range(-67,38),Random.Range(-47,14)),Zombie3Prefab.transform.rotation, 0);
	}

}
ObjectPredupred.SetActive(false);
}

public void CheckLeave() {
gameObject.GetComponent<ControllerResourse>().OnSelectMenuOver (1);
}

/// <summary>
/// Runs after the frame's movement, so the camera sits on the hero's final position; z -10 keeps it
/// in front of the 2D scene.
/// </summary>
void LateUpdate(){
if (Player != null) {
_Camera.transform.position = new Vector3 (Player.transform.position.x,Player.transform.position.y,-10);
}
}
	
void Update () {

// The day phase counts to RandomNight and the night phase to 150 s. The caller resets the timer
// itself and sends the change to all clients, and each receiving client resets its own mode and
// timer.
if (ModeTime == 0) {
TimeNight = TimeNight + Time.deltaTime;
if (TimeNight >= RandomNight) {
ModeTime = 1;
TimeNight = 0;
photonView.RPC("OnStartNight",PhotonTargets.All);
}
}

if (ModeTime == 1) {
TimeNight = TimeNight + Time.deltaTime;
if (TimeNight >= 150) {
ModeTime = 0;
TimeNight = 0;
photonView.RPC("OnStartDay",PhotonTargets.All);
}
}


// The next server time is fetched 5 s after the last request finished, not 5 s after it started.
if (tmGet == 0) {
tmDate = tmDate + Time.deltaTime;
	if (tmDate >= 5) {
		tmGet = 1;
		tmDate = 0;
		StartCoroutine("GetTime");
	}
}

tmFPS = tmFPS + Time.deltaTime;
	if (tmFPS > 0.2f) {
	// Uses only the current frame, sampled about every 0.2 s; a deltaTime of 0.02 shows 50.
	fps = 1.0f / Time.deltaTime;
	TextFPS.text = "FPS: "+fps;
	tmFPS = 0;
	}


	_ASI = _Animator.GetCurrentAnimatorStateInfo(0);

}

void FixedUpdate(){
// The joystick knob offset moves the hero along its own right and up axes. The step runs every
// physics tick and is not scaled by deltaTime.
Player.transform.position +=  Player.transform.right * MoveImageJoy.rectTransform.anchoredPosition.x * speed;
Player.transform.position +=  Player.transform.up * MoveImageJoy.rectTransform.anchoredPosition.y * speed;

rotateJoy.Rotate (Head,speedRot);

_Animator.SetInteger ("Use",Use);

if (gameObject.GetComponent<ControllerResourse> ().TypeBow == 0) {
_Animator.SetInteger("Bow",BowInt);
}

// Example for bow type 0 with 3 wood and 1 stone: 1 > 0 for both, so it fires and stone drops to
// 0. At the next 0.8 s check stone is not above 0, so BowInt falls back to 0.
if (BowInt == 1) {

tm = tm + Time.deltaTime;

	if (tm >= 0.8f) {

		if (gameObject.GetComponent<ControllerResourse> ().wood > gameObject.GetComponent<ControllerResourse> ().TypeBow && gameObject.GetComponent<ControllerResourse> ().stone > gameObject.GetComponent<ControllerResourse> ().TypeBow) {

			// Bow type 0 costs 1 wood and 1 stone per shot; type 1 costs 2 of each, so a shot needs more
			// than TypeBow of each.
			if (gameObject.GetComponent<ControllerResourse> ().TypeBow == 0) {
				photonView.RPC ("SpawnStrel", PhotonTargets.All, Player.GetComponent<PhotonView> ().ownerId, spawnstrel.transform.position, spawnstrel.transform.rotation);
				gameObject.GetComponent<ControllerResourse> ().wood--;
				gameObject.GetComponent<ControllerResourse> ().stone--;
			}

			if (gameObject.GetComponent<ControllerResourse> ().TypeBow == 1 && gameObject.GetComponent<ControllerResourse> ().wood > 1 && gameObject.GetComponent<ControllerResourse> ().stone > 1) {
				photonView.RPC ("SpawnStrel", PhotonTargets.All, Player.GetComponent<PhotonView> ().ownerId, SpawnBullet.transform.position, SpawnBullet.transform.rotation);
				gameObject.GetComponent<ControllerResourse> ().wood = gameObject.GetComponent<ControllerResourse> ().wood - 2;
				gameObject.GetComponent<ControllerResourse> ().stone = gameObject.GetComponent<ControllerResourse> ().stone - 2;
			}
			
		} else {
			BowInt = 0;
		}


		tm = 0;
	}
}

if (BowInt == 2) {

	tm = tm + Time.deltaTime;

	if (tm >= 0.8f) {

		// Mode 2 needs at least 2 stone and spends 2 per shot. Only TypeBow 0 or 2 fires, and the
		// branches are exclusive, so at most one shot goes out per check.
		if (gameObject.GetComponent<ControllerResourse> ().stone > 1) {

			if (gameObject.GetComponent<ControllerResourse> ().TypeBow == 0) {
				photonView.RPC ("SpawnStrel", PhotonTargets.All, Player.GetComponent<PhotonView> ().ownerId, spawnstrel.transform.position, spawnstrel.transform.rotation);
				gameObject.GetComponent<ControllerResourse> ().stone = gameObject.GetComponent<ControllerResourse> ().stone - 2;
			}

			if (gameObject.GetComponent<ControllerResourse> ().TypeBow == 2 && gameObject.GetComponent<ControllerResourse> ().stone > 1) {
				photonView.RPC ("SpawnStrel", PhotonTargets.All, Player.GetComponent<PhotonView> ().ownerId, spawnstrel.transform.position, spawnstrel.transform.rotation);
				gameObject.GetComponent<ControllerResourse> ().stone = gameObject.GetComponent<ControllerResourse> ().stone - 2;
			}
			
		} else {
			BowInt = 0;
		}


		tm = 0;
	}
}




if (fireGun == 1) {
guntm = guntm + Time.deltaTime;
	if (guntm >= 0.8f) {
	fireGun = 0;
	guntm = 0;
	}
}

}


[PunRPC]
void SpawnStrel(int ownerID, Vector3 _position, Quaternion _rotation){

GameObject Bullet = null;

// The prefab is picked from this receiving instance's TypeBow; the shooter's id is stored on the
// projectile so its Strela script knows who fired it.
if (GetComponent<ControllerResourse> ().TypeBow == 0) {
Bullet = Instantiate (StrelaPrefab, _position, _rotation);
}
if (GetComponent<ControllerResourse> ().TypeBow == 1) {
Bullet = Instantiate (StrelaPrefab2, _position, _rotation);
}

Bullet.GetComponent<Strela> ().IDowner = ownerID;

}


[PunRPC]
void SpawnBullet1(int ownerID, Vector3 _position, Quaternion _rotation){

GameObject Bullet = Instantiate (BulletPrefab, _position, _rotation);

Bullet.GetComponent<Strela> ().IDowner = ownerID;
}

public void OnSmenWeapon(){

// Hands come back for every weapon and are hidden again only when the gun is equipped.
gameObject.GetComponent<ControllerResourse>().Hands.SetActive (true);

if (GetComponent<ControllerResourse> ().Axe1.activeSelf || GetComponent<ControllerResourse> ().Axe2.activeSelf || GetComponent<ControllerResourse> ().Bow.activeSelf || GetComponent<ControllerResourse> ().Bow2.activeSelf || GetComponent<ControllerResourse> ().Gun.activeSelf) {
UseBut.color = new Color(1,1,1,0.5f);
Use = 0;
BowInt = 0;
GetComponent<ControllerResourse> ().Axe1.SetActive (false);
GetComponent<ControllerResourse> ().Axe2.SetActive (false);
GetComponent<ControllerResourse> ().Bow.SetActive (false);
GetComponent<ControllerResourse> ().Bow2.SetActive (false);
GetComponent<ControllerResourse> ().Gun.SetActive (false);

// PushSmen stops the later blocks from running in the same call, so each press moves one step: axe
// to bow to gun to axe. With GunYes not 1, the gun block sets typeGun to 2 without equipping, so
// the axe block runs at once and the gun is skipped.
int PushSmen = 0;
	if (typeGun == 0) {
	Use = 0;
		if (GetComponent<ControllerResourse> ().TypeBow == 0) {
		GetComponent<ControllerResourse> ().Bow.SetActive (true);
		}

		if (GetComponent<ControllerResourse> ().TypeBow == 1) {
		GetComponent<ControllerResourse> ().Bow2.SetActive (true);
		}

	typeGun = 1;
	PushSmen = 1;
	}

	if (PushSmen == 0 && typeGun == 1) {
		if (GetComponent<ControllerResourse> ().GunYes == 1) {
			gameObject.GetComponent<ControllerResourse> ().Hands.SetActive (false);
			GetComponent<ControllerResourse> ().Gun.SetActive (true);
			typeGun = 2;
			PushSmen = 1;
		} else {
			typeGun = 2;
		}
	}

	if (PushSmen == 0 && typeGun == 2) {
	if (GetComponent<ControllerResourse> ().TypeAxe == 0) {
	GetComponent<ControllerResourse> ().Axe1.SetActive (true);
	}
	if (GetComponent<ControllerResourse> ().TypeAxe == 1) {
	GetComponent<ControllerResourse> ().Axe2.SetActive (true);
	}
	typeGun = 0;
	PushSmen = 1;
	}
}
}

public void OnUse(){
if (GetComponent<ControllerResourse> ().Axe1.activeSelf || GetComponent<ControllerResourse> ().Axe2.activeSelf || GetComponent<ControllerResourse> ().Bow.activeSelf || GetComponent<ControllerResourse> ().Bow2.activeSelf || GetComponent<ControllerResourse> ().Gun.activeSelf) {

if (typeGun == 0) {
if (TypeUse == 0) {
	// Yes keeps the switch-off block below from undoing a switch-on made in the same press. With
	// ModeItem not 0, the colliders are enabled but Use stays 0.
	int Yes = 0;
	if (Use == 0) {
		if (GetComponent<ControllerResourse> ().ModeItem == 0) {
			Use = 1;
			UseBut.color = new Color (1, 1, 1, 1f);
			 Yes = 1;
		}

		GetComponent<ControllerResourse> ().Axe1.GetComponent<BoxCollider2D> ().enabled = true;
		GetComponent<ControllerResourse> ().Axe2.GetComponent<BoxCollider2D> ().enabled = true;
	}

	if (Yes == 0 && Use == 1) {
		Use = 0;
		UseBut.color = new Color(1,1,1,0.5f);
		GetComponent<ControllerResourse> ().Axe1.GetComponent<BoxCollider2D> ().enabled = false;
		GetComponent<ControllerResourse> ().Axe2.GetComponent<BoxCollider2D> ().enabled = false;
	}
}

if (TypeUse == 1) {
	Use = 0;
}

		
}

if (typeGun == 1) {
int Smen = 0;
	// Pressing toggles continuous bow fire. Starting needs at least 1 wood and 1 stone, and
	// FixedUpdate checks the per-shot cost itself.
	if (BowInt == 0 && gameObject.GetComponent<ControllerResourse> ().wood > 0 && gameObject.GetComponent<ControllerResourse> ().stone > 0) {
	UseBut.color = new Color (1, 1, 1, 1);
	BowInt = 1;
	Smen = 1;
	}
	if (Smen == 0 && BowInt == 1) {
	UseBut.color = new Color(1,1,1,0.5f);
	BowInt = 0;
	}
}

if (typeGun == 2) {
// One shot per press. It needs at least 2 stone and no active cooldown, costs 2 stone, and starts
// the 0.8 s cooldown that FixedUpdate clears.
if (fireGun == 0 && gameObject.GetComponent<ControllerResourse> ().stone > 1) {

photonView.RPC ("SpawnBullet1", PhotonTargets.All, Player.GetComponent<PhotonView> ().ownerId, SpawnBullet.transform.position, SpawnBullet.transform.rotation);
gameObject.GetComponent<ControllerResourse> ().stone = gameObject.GetComponent<ControllerResourse> ().stone - 2;
	fireGun = 1;

}
}
}
}

public void OnMarket(int nm) {

// 0 opens the shop: it hides the hero model, collider, HP component and HP bar and starts the gold
// fetch. 1 restores them. Both hide the market button.
if (nm == 0) {
_BuyManager.StartCoroutine("GetGold");
Player.GetComponent<SyncPlayerRestart>().Player.SetActive(false);
Player.GetComponent<SyncPlayerRestart>().gameObject.GetComponent<CircleCollider2D>().enabled = false;
Player.GetComponent<SyncPlayerRestart>().gameObject.GetComponent<HP>().enabled = false;
Player.GetComponent<SyncPlayerRestart>().HpBar.SetActive(false);
GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().ShopMarket.SetActive(true);
MarketButton.SetActive(false);
}

if (nm == 1) {
Player.GetComponent<SyncPlayerRestart>().Player.SetActive(true);
Player.GetComponent<SyncPlayerRestart>().gameObject.GetComponent<CircleCollider2D>().enabled = true;
Player.GetComponent<SyncPlayerRestart>().gameObject.GetComponent<HP>().enabled = true;
Player.GetComponent<SyncPlayerRestart>().HpBar.SetActive(true);
GameObject.FindWithTag("NewCam").gameObject.GetComponent<ControllerHero>().ShopMarket.SetActive(false);
MarketButton.SetActive(false);
}

}

public void OnSelectStore(int nm) {
// All four tabs are reset first, so only the chosen one ends up lit; any other nm leaves every tab
// off.
ImageSkins.sprite = SpriteSkinsOff;
ImageMarket.sprite = SpriteMarketOff;
ImageChoose.sprite = SpriteChooseOff;
ImageChooseSkinsWeapon.sprite = SpriteChooseSkinsWeaponOff;
ParentSkins.SetActive(false);
ParentMarket.SetActive(false);
ParentChoose.SetActive(false);
ParentChooseWeapon.SetActive(false);

	if (nm == 0) {
		ImageSkins.sprite = SpriteSkinsOn;
		ParentSkins.SetActive(true);
	}

	if (nm == 1) {
		ImageMarket.sprite = SpriteMarketOn;
		ParentMarket.SetActive(true);
	}

	if (nm == 2) {
		ImageChoose.sprite = SpriteChooseOn;
		// The tab icon lights up anyway, but its content opens only when the saved flag equals 1.
		if (ObscuredPrefs.GetInt("Skins") == 1) {
		ParentChoose.SetActive(true);
		}
	}

	if (nm == 3) {
		ImageChooseSkinsWeapon.sprite = SpriteChooseSkinsWeaponOn;
		if (ObscuredPrefs.GetInt("SkinsWeapon") == 1) {
		ParentChooseWeapon.SetActive(true);
		}
	}

}

IEnumerator GetTime() {

string url = "www.game-server.example/GetTime.php";
print ("Погнали");
WWWForm form = new WWWForm ();
form.AddField ("ff", 45);
// Posts one form field and waits for the reply; the raw response text is shown as the time.
WWW www = new WWW("https://"+url, form);
yield return www;
print ("Получили: "+www.text);

// The label prefix follows the device's system language.
if (Application.systemLanguage == SystemLanguage.Russian) {
TextTime.text = "Время: "+www.text;
} else {
TextTime.text = "Time: "+www.text;
}

tmGet = 0;
}

}
