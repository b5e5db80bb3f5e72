// The game scene as the scene file would hold it, built by the host: the NewCam object with the hero, the local
// player, the UI, the weapons, the shop and the prefabs. Missing art is a blank sprite. Call it on an empty scene.
using System;
using UnityEngine;
using UnityEngine.UI;

// The zombie's own script is not among the game's files: this one stands in for its networkDestroy RPC.
public class Zombie : Photon.MonoBehaviour {
	/// <summary>
	/// PhotonView.RPC calls a method only when it carries [PunRPC]. This script sits on a zombie
	/// prefab's Body child (see ZombiePrefab), so destroying transform.parent removes the whole
	/// zombie, root included.
	/// </summary>
	[PunRPC]
	void networkDestroy() {
		Destroy(transform.parent.gameObject);
	}
}

public static class GameScene {
	/// <summary>
	/// Creates the object with the named components in order and hangs it under parent; SetParent
	/// keeps the local position, so the child sits at its parent's origin.
	/// </summary>
	public static GameObject Child(string name, GameObject parent, params Type[] types) {
		var g = new GameObject(name, types);
		g.transform.SetParent(parent.transform);
		return g;
	}

	public static T Ui<T>(string name, GameObject parent) where T : Component {
		// Naming RectTransform makes the GameObject use it in place of a plain Transform, as UI
		// objects have, before T is added.
		return Child(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// An inactive object and its children are skipped by the tag searches, which test
	/// activeInHierarchy, and Show counts it as not shown.
	/// </summary>
	public static GameObject Hidden(string name, GameObject parent) {
		GameObject g = Child(name, parent);
		g.SetActive(false);
		return g;
	}

	static GameObject Prefab(string name, string tag) {
		// Strela gives each fired copy an IDowner field. Resources.Add takes the object out of the
		// scene and files it under its name, so Resources.Load and PhotonNetwork.Instantiate find
		// it but tag searches do not count it.
		var g = new GameObject(name, typeof(Strela)) { tag = tag };
		Resources.Add(g);
		return g;
	}

	static GameObject ZombiePrefab(string name) {
		var g = new GameObject(name) { tag = "Zombie" };
		// The PhotonView sits on the Body child, not the root; PhotonNetwork.Instantiate walks the
		// copy's children and gives this view a new viewID owned by the local player.
		Child("Body", g, typeof(PhotonView), typeof(Zombie));
		Resources.Add(g);
		return g;
	}

	public static ControllerHero Build() {
		var canvas = new GameObject("Canvas", typeof(RectTransform));

		var player = new GameObject("Player1", typeof(PhotonView), typeof(SaveVariables), typeof(SyncPlayerRestart), typeof(HP), typeof(CircleCollider2D), typeof(Animator)) { tag = "PlayerGame" };
		player.GetComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
		GameObject body = Child("Body", player);
		GameObject head = Child("Head", body, typeof(AddHeadResource));
		// The HP bar is a root object of its own, not a child of the player; it is handed the
		// player's transform through ObjectPositions.
		var hpBar = new GameObject("HpBar", typeof(PhotonView), typeof(HPBarPosition));
		hpBar.GetComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
		hpBar.GetComponent<HPBarPosition>().ObjectPositions = player.transform;
		hpBar.GetComponent<HPBarPosition>().TextClan = Ui<Text>("TextClan", hpBar);
		player.GetComponent<SaveVariables>().Head = head.transform;
		player.GetComponent<SaveVariables>()._Animator = player.GetComponent<Animator>();
		player.GetComponent<SyncPlayerRestart>().Player = body;
		player.GetComponent<SyncPlayerRestart>().HpBar = hpBar;

		var cam = new GameObject("NewCam", typeof(PhotonView), typeof(ControllerHero), typeof(ControllerResourse), typeof(BuyManager)) { tag = "NewCam" };
		// The scene's views belong to the room's master client, and this machine is the only client.
		cam.GetComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
		var res = cam.GetComponent<ControllerResourse>();
		res.wood = 10;
		res.stone = 10;
		// Axe1 stays active and every other weapon is inactive, so Show, which names the first
		// active one of Axe1, Axe2, Bow, Bow2, Gun, starts at Axe1. Axe2 is switched off by hand
		// because Hidden takes no component types.
		res.Axe1 = Child("Axe1", head, typeof(BoxCollider2D), typeof(OnTrigger));
		res.Axe2 = Child("Axe2", head, typeof(BoxCollider2D), typeof(OnTrigger));
		res.Axe2.SetActive(false);
		res.Bow = Hidden("Bow", head);
		res.Bow2 = Hidden("Bow2", head);
		res.Gun = Hidden("Gun", head);
		res.Hands = Child("Hands", head);

		var hero = cam.GetComponent<ControllerHero>();
		hero.speed = 0.05f;
		hero.speedRot = 10;
		hero.MoveImageJoy = Ui<Image>("MoveJoy", canvas);
		hero.UseBut = Ui<Image>("UseButton", canvas);
		hero.rotateJoy = Child("RotateJoy", canvas, typeof(RectTransform), typeof(EasyJoystick)).GetComponent<EasyJoystick>();
		// Both arrow prefabs carry the tag Strela, so Program counts their copies together as
		// arrows.
		hero.StrelaPrefab = Prefab("Strela", "Strela");
		hero.StrelaPrefab2 = Prefab("Strela2", "Strela");
		hero.BulletPrefab = Prefab("Bullet", "Bullet");
		hero.spawnstrel = Child("SpawnStrel", head);
		hero.SpawnBullet = Child("SpawnBullet", head);
		hero.ImageFoneLoad = Child("ImageFoneLoad", canvas);
		hero.MarketButton = Child("MarketButton", canvas);
		hero.TextFPS = Ui<Text>("TextFPS", canvas);
		hero.TextTime = Ui<Text>("TextTime", canvas);
		hero.ImageNight = Hidden("ImageNight", canvas);
		hero.ObjectPredupred = Hidden("Predupred", canvas);
		hero.Zombie1Prefab = ZombiePrefab("Zombie1");
		hero.Zombie2Prefab = ZombiePrefab("Zombie2");
		hero.Zombie3Prefab = ZombiePrefab("Zombie3");
		hero._BuyManager = cam.GetComponent<BuyManager>();

		// The shop starts hidden; of the tabs Show checks, only ParentSkins is active, so it is
		// the tab reported. ParentChooseSkroll is active too but Show does not check it.
		GameObject shop = hero.ShopMarket = Hidden("ShopMarket", canvas);
		hero.ImageSkins = Ui<Image>("ImageSkins", shop);
		hero.ImageMarket = Ui<Image>("ImageMarket", shop);
		hero.ImageChoose = Ui<Image>("ImageChoose", shop);
		hero.ImageChooseSkinsWeapon = Ui<Image>("ImageChooseSkinsWeapon", shop);
		hero.SpriteSkinsOn = new Sprite { name = "SkinsOn" };
		hero.SpriteSkinsOff = new Sprite { name = "SkinsOff" };
		hero.SpriteMarketOn = new Sprite { name = "MarketOn" };
		hero.SpriteMarketOff = new Sprite { name = "MarketOff" };
		hero.SpriteChooseOn = new Sprite { name = "ChooseOn" };
		hero.SpriteChooseOff = new Sprite { name = "ChooseOff" };
		hero.SpriteChooseSkinsWeaponOn = new Sprite { name = "ChooseSkinsWeaponOn" };
		hero.SpriteChooseSkinsWeaponOff = new Sprite { name = "ChooseSkinsWeaponOff" };
		hero.ParentSkins = Child("ParentSkins", shop);
		hero.ParentMarket = Hidden("ParentMarket", shop);
		hero.ParentChoose = Hidden("ParentChoose", shop);
		hero.ParentChooseSkroll = Child("ParentChooseSkroll", shop);
		hero.ParentChooseWeapon = Hidden("ParentChooseWeapon", shop);
		return hero;
	}
}
