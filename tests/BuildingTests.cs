/*
 * Xunit tests of building pieces that drive the scripts by hand: each builds objects with the
 * components it needs, delivers contact messages through SendMessage, and steps time with
 * Loop.Run. Copies from Loop.RemoteCopy are treated as the same piece on another client, so
 * assertions on them check what RPCs and serialization carry. Most tests begin with LoadScene,
 * which destroys every unkept root object left by earlier tests; PlayerPrefs is one in-memory
 * store shared by all tests, so keys set here are put back.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Placement, fences, towers, blocks and doors, bonfires. Contacts come as Unity sends them.
public class BuildingTests {
	/// <summary>
	/// Tagged PlayerGame with 100 hit points; its collider is what contact messages pass, and HP is
	/// what the damage test reads.
	/// </summary>
	static GameObject Player(int owner) {
		var player = new GameObject("Player" + owner, typeof(PhotonView), typeof(HP), typeof(CircleCollider2D)) { tag = "PlayerGame" };
		player.GetComponent<PhotonView>().ownerId = owner;
		player.GetComponent<HP>()._HP = 100;
		return player;
	}

	[Fact]
	public void PlacementIsBlockedWhileATaggedObjectOverlapsAndFreedOnLeaving() {
		SceneManager.LoadScene("Game");
		var spot = new GameObject("Spot", typeof(StayNoneTrigger));
		var tree = new GameObject("Tree", typeof(BoxCollider2D)) { tag = "Wood" };
		Loop.Run(0.02f);
		// A PlayerGame contact leaves placement allowed, a Wood-tagged one blocks it, and its exit
		// frees it again.
		spot.SendMessage("OnTriggerStay2D", Player(1).GetComponent<CircleCollider2D>());
		Assert.True(spot.GetComponent<StayNoneTrigger>().GoStay);
		spot.SendMessage("OnTriggerStay2D", tree.GetComponent<BoxCollider2D>());
		Assert.False(spot.GetComponent<StayNoneTrigger>().GoStay);
		spot.SendMessage("OnTriggerExit2D", tree.GetComponent<BoxCollider2D>());
		Assert.True(spot.GetComponent<StayNoneTrigger>().GoStay);
	}

	[Fact]
	public void FenceTurnsTowardANeighbourNotItsOwnBlockAndJoinsOnce() {
		SceneManager.LoadScene("Game");
		// Both pieces are tagged BlockItems: own is the fence's parent block, neighbour sits 2
		// units along x.
		var own = new GameObject("Block", typeof(BoxCollider2D)) { tag = "BlockItems" };
		var neighbour = new GameObject("Neighbour", typeof(BoxCollider2D)) { tag = "BlockItems" };
		neighbour.transform.position = new Vector3(2, 0, 0);
		var fence = new GameObject("Fence", typeof(CircleCollider2D), typeof(Zabor));
		var zabor = fence.GetComponent<Zabor>();
		zabor.MyParentBlock = own;
		zabor.EnableBlock = GameScene.Hidden("EnableBlock", fence);
		fence.SendMessage("OnTriggerStay2D", own.GetComponent<BoxCollider2D>());
		Assert.False(zabor.EnableBlock.activeSelf);
		fence.SendMessage("OnTriggerStay2D", neighbour.GetComponent<BoxCollider2D>());
		Assert.True(zabor.EnableBlock.activeSelf);
		// Joining turns the fence so its up axis points along +x toward the neighbour while
		// forward stays +z; Zabor and the collider are then gone, so it cannot join a second time.
		Assert.Equal(1, fence.transform.up.x, 3);
		Assert.Equal(1, fence.transform.forward.z, 3);
		Assert.True(fence.GetComponent<Zabor>() == null && fence.GetComponent<CircleCollider2D>() == null);
	}

	[Fact]
	public void TowerShootsFourArrowsAtAnEnemyInsideOver25SecondsNeverAtItsOwner() {
		ControllerHero hero = Loop.Hero();
		var towerObject = new GameObject("Tower", typeof(PhotonView), typeof(Tower));
		towerObject.GetComponent<PhotonView>().ownerId = 1;
		var tower = towerObject.GetComponent<Tower>();
		tower.StrelaPrefab = new GameObject("TowerArrow") { tag = "TowerArrow" };
		// Resources.Add takes the prefab out of the scene, so the TowerArrow count sees only fired
		// copies.
		Resources.Add(tower.StrelaPrefab);
		tower.Bshna = GameScene.Child("Top", towerObject);
		tower.spawnstrel1 = GameScene.Child("Spawn1", tower.Bshna);
		tower.spawnstrel2 = GameScene.Child("Spawn2", tower.Bshna);
		tower.spawnstrel3 = GameScene.Child("Spawn3", tower.Bshna);
		tower.spawnstrel4 = GameScene.Child("Spawn4", tower.Bshna);
		GameObject copy = Loop.RemoteCopy(towerObject);
		// IDowner is set only after the copy exists, so the copy reading 3 later shows the value
		// was carried over during the run.
		tower.IDowner = 3;
		Collider2D owner = Player(3).GetComponent<CircleCollider2D>(), enemy = Player(2).GetComponent<CircleCollider2D>();

		Loop.Run(3, () => towerObject.SendMessage("OnTriggerStay2D", owner));
		Assert.Empty(GameObject.FindGameObjectsWithTag("TowerArrow"));
		Assert.Equal(3, copy.GetComponent<Tower>().IDowner);
		// Every client sees the enemy inside; the RPC reaches both copies of the tower, and each shoots its four.
		Action enemyInside = () => { towerObject.SendMessage("OnTriggerStay2D", enemy); copy.SendMessage("OnTriggerStay2D", enemy); };
		// The first volley falls between 2.5 and 2.54 seconds of contact, four spawn points on
		// each of two copies making 8; the second falls between 4.94 and 5.14 seconds, bringing
		// 16.
		Loop.Run(2.5f, enemyInside);
		Assert.Empty(GameObject.FindGameObjectsWithTag("TowerArrow"));
		Loop.Run(0.04f, enemyInside);
		GameObject[] arrows = GameObject.FindGameObjectsWithTag("TowerArrow");
		Assert.Equal(8, arrows.Length);
		Assert.NotEqual(0, tower.Bshna.transform.eulerAngles.z);
		Loop.Run(2.4f, enemyInside);
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("TowerArrow").Length);
		Loop.Run(0.2f, enemyInside);
		Assert.Equal(16, GameObject.FindGameObjectsWithTag("TowerArrow").Length);
	}

	[Fact]
	public void DamagingBlockHurtsEnemiesWithoutAClanButNotItsOwnerOrClan() {
		SceneManager.LoadScene("Game");
		var block = new GameObject("Block", typeof(PhotonView), typeof(HPAndDamage)) { tag = "BlockItems" };
		var damage = block.GetComponent<HPAndDamage>();
		damage.Damage = true;
		damage.IdOwner = 3;
		damage.ClanName = "Wolves";
		GameObject owner = Player(3), enemy = Player(2);
		// The local clan name comes from PlayerPrefs; while it matches the block's ClanName,
		// neither enemy nor owner loses HP.
		PlayerPrefs.SetString("MyNameClan", "Wolves");
		block.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = enemy });
		block.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = owner });
		Assert.Equal(100, enemy.GetComponent<HP>()._HP);
		PlayerPrefs.SetString("MyNameClan", "");
		block.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = owner });
		Assert.Equal(100, owner.GetComponent<HP>()._HP);
		block.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = enemy });
		// With no clan set, one contact costs an enemy 2, taking 100 to 98, while the owner keeps
		// 100.
		Assert.Equal(98, enemy.GetComponent<HP>()._HP);
	}

	[Fact]
	public void BlockAtNoHpIsDestroyedOnEveryCopyOnlineAndLocallyWithGoGame1() {
		SceneManager.LoadScene("Game");
		var block = new GameObject("Block", typeof(PhotonView), typeof(HPAndDamage));
		GameObject copy = Loop.RemoteCopy(block);
		// With GoGame 1, zero HP destroys only the local block after one frame and the copy
		// survives; with GoGame 0, HP of -2 removes both.
		PlayerPrefs.SetInt("GoGame", 1);
		block.GetComponent<HPAndDamage>().Hp = 0;
		Loop.Run(0.02f);
		Assert.True(block == null);
		Assert.False(copy == null);
		PlayerPrefs.SetInt("GoGame", 0);
		block = Loop.RemoteCopy(copy, 1);
		block.GetComponent<HPAndDamage>().Hp = -2;
		Loop.Run(0.02f);
		Assert.True(block == null && copy == null);
	}

	[Fact]
	public void ClanNameReachesOnlyTheCopiesOfThatOwnersBlockOrDoor() {
		SceneManager.LoadScene("Game");
		var block = new GameObject("Block", typeof(PhotonView), typeof(HPAndDamage));
		block.GetComponent<PhotonView>().ownerId = 1;
		// The copy made with 1 receives ClanName; the one made without it keeps null.
		GameObject sameOwner = Loop.RemoteCopy(block, 1), otherOwner = Loop.RemoteCopy(block);
		block.GetComponent<HPAndDamage>().ClanName = "Wolves";
		block.GetComponent<HPAndDamage>().OnNameClan();
		Assert.Equal("Wolves", sameOwner.GetComponent<HPAndDamage>().ClanName);
		Assert.Null(otherOwner.GetComponent<HPAndDamage>().ClanName);

		var door = new GameObject("Door", typeof(PhotonView), typeof(Door));
		door.GetComponent<PhotonView>().ownerId = 1;
		GameObject doorCopy = Loop.RemoteCopy(door, 1), otherDoor = Loop.RemoteCopy(door);
		door.GetComponent<Door>().ClanName = "Bears";
		door.SendMessage("OnNameClan");
		Assert.Equal("Bears", doorCopy.GetComponent<Door>().ClanName);
		Assert.Null(otherDoor.GetComponent<Door>().ClanName);
	}

	[Fact]
	public void BonfireBurnsOutOnEveryClientAfter180SecondsUnlessStopped() {
		SceneManager.LoadScene("Game");
		var fire = new GameObject("BonFire", typeof(PhotonView), typeof(BonFire));
		fire.GetComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
		GameObject copy = Loop.RemoteCopy(fire);
		copy.GetComponent<BonFire>().goTim = 1;
		var kept = new GameObject("KeptFire", typeof(PhotonView), typeof(BonFire));
		kept.GetComponent<BonFire>().goTim = 1;
		// The copy has goTim 1 yet burns out with the local fire between 179 and 180.1 seconds,
		// while kept, whose view is not the local player's and has no copy, stays.
		Loop.Run(179);
		Assert.False(fire == null || copy == null);
		Loop.Run(1.1f);
		Assert.True(fire == null && copy == null);
		Assert.False(kept == null);
	}
}
