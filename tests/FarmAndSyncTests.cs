/*
 * Checks the farm and sync components on Unity objects built by hand. Each test creates an object
 * owned by the local player and clones it with Loop.RemoteCopy as another client would hold it. It
 * then changes state on the original, steps frames with Loop.Run, and asserts that both sides
 * agree. Fields are set before cloning so the copy has the same links, and the state under test
 * changes only afterwards, so a match can only come through the network view. Resources are read
 * from a ControllerResourse on an object named NewCam.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The mill, the pets, and the owner's state carried to the other copies.
public class FarmAndSyncTests {
	/// <summary>
	/// Sets the PhotonView owner to the local player's ID so the object counts as this client's
	/// own. RemoteCopy then gives the clone owner 2, so the pair stands for one object as seen by
	/// its owner and by another client.
	/// </summary>
	static GameObject Mine(string name, params System.Type[] types) {
		var g = new GameObject(name, types);
		g.GetComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
		return g;
	}

	[Fact]
	public void MillAddsPointsByItsTypeShowsItsSpriteOnTheCopyAndTurns() {
		SceneManager.LoadScene("Game");
		var res = new GameObject("NewCam", typeof(ControllerResourse)).GetComponent<ControllerResourse>();
		GameObject mill = Mine("Mill", typeof(PhotonView), typeof(RotateAddPoint));
		var rotate = mill.GetComponent<RotateAddPoint>();
		rotate.SpeedRotate = 1;
		rotate.RotateSPR = GameScene.Child("Blades", mill, typeof(SpriteRenderer));
		rotate.sprite1 = new Sprite();
		rotate.sprite2 = new Sprite();
		GameObject copy = Loop.RemoteCopy(mill);
		// The resource controller is linked after cloning, so only the owner's mill holds it and
		// only the owner can award points.
		rotate._ControllerResourse = res;
		// 1.02 seconds is 51 frames at 50 a second. At SpeedRotate 1 the z angle reads 360 - 51 =
		// 309, one degree back per frame, and that span holds one award of 1 point.
		Loop.Run(1.02f);
		Assert.Equal(1, res.points);
		Assert.Same(rotate.sprite1, copy.GetComponent<RotateAddPoint>().RotateSPR.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(309, mill.transform.eulerAngles.z, 0);
		// TypeMel 1 raises the award: another 51 frames takes points from 1 to 3, and the copy
		// switches to sprite2.
		rotate.TypeMel = 1;
		Loop.Run(1.02f);
		Assert.Equal(3, res.points);
		Assert.Same(rotate.sprite2, copy.GetComponent<RotateAddPoint>().RotateSPR.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void PetShowsOneOfThreeOnEveryCopyAndAddsFoodEvery10Seconds() {
		SceneManager.LoadScene("Game");
		var res = new GameObject("NewCam", typeof(ControllerResourse)).GetComponent<ControllerResourse>();
		GameObject petsObject = Mine("Pets", typeof(PhotonView), typeof(PETS));
		var pets = petsObject.GetComponent<PETS>();
		pets.Pet1 = GameScene.Hidden("Pet1", petsObject);
		pets.Pet2 = GameScene.Hidden("Pet2", petsObject);
		pets.Pet3 = GameScene.Hidden("Pet3", petsObject);
		GameObject copy = Loop.RemoteCopy(petsObject);
		pets._ControllerResourse = res;
		// 9.9 seconds is 495 frames with no food yet. The next 0.2 seconds brings the total to 505
		// frames, past the 10-second mark, and food goes from 0 to 2.
		Loop.Run(9.9f);
		Assert.Equal(0, res.food);
		Loop.Run(0.2f);
		Assert.Equal(2, res.food);
		// Whichever pet was picked, exactly one of the three is active on each side, and the copy
		// shows the same one as the owner.
		foreach (PETS p in new[] { pets, copy.GetComponent<PETS>() }) {
			Assert.Single(new[] { p.Pet1, p.Pet2, p.Pet3 }, g => g.activeSelf);
			Assert.Equal(pets.Pet1.activeSelf, p.Pet1.activeSelf);
			Assert.Equal(pets.Pet2.activeSelf, p.Pet2.activeSelf);
		}
	}

	[Fact]
	public void PetWandersOnlyOnItsOwnersClientAndCarriesTheOwnerId() {
		ControllerHero hero = Loop.Hero();
		GameObject pet = Mine("Pet", typeof(PhotonView), typeof(PetsSinhoFasa), typeof(IIPets));
		pet.GetComponent<PetsSinhoFasa>().OwnerID = hero.Player.GetComponent<PhotonView>().ownerId;
		GameObject copy = Loop.RemoteCopy(pet);
		// The copy's OwnerID is cleared, so the check below can only pass if the owner's value is
		// carried across.
		copy.GetComponent<PetsSinhoFasa>().OwnerID = 0;
		// Also owned by this client, but its OwnerID of 2 is set in place of the hero player's
		// owner id.
		GameObject stranger = Mine("StrangersPet", typeof(PhotonView), typeof(PetsSinhoFasa), typeof(IIPets));
		stranger.GetComponent<PetsSinhoFasa>().OwnerID = 2;
		Loop.Run(1);
		Assert.Equal(pet.GetComponent<PetsSinhoFasa>().OwnerID, copy.GetComponent<PetsSinhoFasa>().OwnerID);
		// The owner's pet keeps its IIPets and has moved away from the origin. The stranger's pet
		// loses IIPets and stays at x 0.
		Assert.False(pet.GetComponent<IIPets>() == null);
		Assert.NotEqual(0, pet.transform.position.x + pet.transform.position.y + pet.transform.position.z);
		Assert.True(stranger.GetComponent<IIPets>() == null);
		Assert.Equal(0, stranger.transform.position.x);
	}

	[Fact]
	public void SyncActiveCarriesEveryObjectsStateAndBothOneUdarToTheCopy() {
		SceneManager.LoadScene("Game");
		GameObject player = Mine("Player", typeof(PhotonView), typeof(SyncActive));
		var sync = player.GetComponent<SyncActive>();
		// DeclaredOnly limits the list to fields SyncActive declares itself. Each field is filled
		// with a child holding an OnTrigger, so SetValue needs every such field to accept a
		// GameObject, and the casts below rely on the same.
		FieldInfo[] fields = typeof(SyncActive).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		foreach (FieldInfo f in fields) f.SetValue(sync, GameScene.Child(f.Name, player, typeof(OnTrigger)));
		GameObject copy = Loop.RemoteCopy(player);
		// Deactivates the fields at even positions of the reflection order, giving a mix of on and
		// off states for the copy to match.
		for (int i = 0; i < fields.Length; i += 2) ((GameObject)fields[i].GetValue(sync)).SetActive(false);
		sync.Axe1.GetComponent<OnTrigger>().OneUdar = 3;
		sync.Axe2.GetComponent<OnTrigger>().OneUdar = 4;
		// One frame of 0.02 seconds is all the copy gets to take up every active flag and both
		// OneUdar values.
		Loop.Run(0.02f);
		var synced = copy.GetComponent<SyncActive>();
		foreach (FieldInfo f in fields) Assert.Equal(((GameObject)f.GetValue(sync)).activeSelf, ((GameObject)f.GetValue(synced)).activeSelf);
		Assert.Equal(3, synced.Axe1.GetComponent<OnTrigger>().OneUdar);
		Assert.Equal(4, synced.Axe2.GetComponent<OnTrigger>().OneUdar);
	}

	[Fact]
	public void SyncPlayerRestartHidesTheCopysPlayerColliderAndHpBar() {
		SceneManager.LoadScene("Game");
		GameObject player = Mine("Player", typeof(PhotonView), typeof(CircleCollider2D), typeof(SyncPlayerRestart));
		var restart = player.GetComponent<SyncPlayerRestart>();
		restart.Player = GameScene.Child("Body", player);
		restart.HpBar = GameScene.Child("HpBar", player);
		GameObject copy = Loop.RemoteCopy(player);
		// Body, HP bar and collider are turned off only after cloning, so the copy starts with
		// them on.
		restart.Player.SetActive(false);
		restart.HpBar.SetActive(false);
		player.GetComponent<CircleCollider2D>().enabled = false;
		Loop.Run(0.02f);
		var synced = copy.GetComponent<SyncPlayerRestart>();
		Assert.False(synced.Player.activeSelf || synced.HpBar.activeSelf || copy.GetComponent<CircleCollider2D>().enabled);
		// A player with no HP bar still sends its state.
		restart.HpBar = synced.HpBar = null;
		// Only the body is turned back on. One frame later the copy's body is active, even with
		// both HpBar fields null.
		restart.Player.SetActive(true);
		Loop.Run(0.02f);
		Assert.True(synced.Player.activeSelf);
	}

	[Fact]
	public void HpBarFollowsItsObjectCarriesTheClanAndGoesWithIt() {
		SceneManager.LoadScene("Game");
		var target = new GameObject("Player");
		target.transform.position = new Vector3(3, 4, 0);
		GameObject bar = Mine("HpBar", typeof(PhotonView), typeof(HPBarPosition));
		// The target sits at (3, 4, 0); after one frame the test pins only the bar's y, to 4.
		bar.GetComponent<HPBarPosition>().ObjectPositions = target.transform;
		bar.GetComponent<HPBarPosition>().TextClan = GameScene.Ui<Text>("TextClan", bar);
		GameObject copy = Loop.RemoteCopy(bar);
		// The clan text is set after cloning, so "Wolves" on the copy must arrive through the
		// network view.
		bar.GetComponent<HPBarPosition>().TextClan.text = "Wolves";
		Loop.Run(0.02f);
		Assert.Equal(4, bar.transform.position.y);
		Assert.Equal("Wolves", copy.GetComponent<HPBarPosition>().TextClan.text);
		// Destroying the followed object removes the bar and its remote copy within one frame.
		// Unity's overloaded == makes destroyed objects compare equal to null.
		Object.Destroy(target);
		Loop.Run(0.02f);
		Assert.True(bar == null && copy == null);
	}
}
