/*
 * Exercises the hero controller on a fresh game scene from Loop.Hero, which loads the scene,
 * builds it and runs one frame before each test starts. Input is fed by setting joystick positions
 * or by calling the handlers directly or through SendMessage. Loop.Run then advances 0.02-second
 * frames, so each timing below converts to a frame count. Weapons, resources and the player's
 * parts are read back through the ControllerResourse on the same object. The store and HUD tests
 * put back the Skins flag and the UI culture they change.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The hero on the NewCam object, in the game scene.
public class HeroTests {
	/// <summary>
	/// Returns the name of the first active object in the order axe, axe, bow, bow, gun, or "none"
	/// when none is active. The switch test relies on only one being on at a time.
	/// </summary>
	static string Weapon(ControllerResourse res) {
		foreach (GameObject g in new[] { res.Axe1, res.Axe2, res.Bow, res.Bow2, res.Gun }) {
			if (g.activeSelf) return g.name;
		}
		return "none";
	}

	[Fact]
	public void MoveKnobMovesThePlayerAimTurnsTheHeadAndTheCameraFollows() {
		ControllerHero hero = Loop.Hero();
		hero.MoveImageJoy.rectTransform.anchoredPosition = new Vector2(1, -1);
		hero.rotateJoy.stick = new Vector2(0, 1);
		Loop.Run(1);
		// A knob offset of (1, -1) held for 50 frames moves the player 50 × speed in x and -50 ×
		// speed in y, so each frame adds the offset times speed.
		Assert.Equal(50 * hero.speed, hero.Player.transform.position.x, 3);
		Assert.Equal(-50 * hero.speed, hero.Player.transform.position.y, 3);
		Assert.Equal(0, hero.Player.transform.position.z);
		// A stick of (0, 1) points straight up, which the head shows as 90 degrees about z.
		Assert.Equal(90, hero.Head.eulerAngles.z, 1);
		Assert.Equal(hero.Player.transform.position.x, hero._Camera.transform.position.x);
		Assert.Equal(hero.Player.transform.position.y, hero._Camera.transform.position.y);
		// The camera copies the player's x and y and stays at z -10.
		Assert.Equal(-10, hero._Camera.transform.position.z);
	}

	[Fact]
	public void SwitchCyclesAxeBowAndGunOnlyWithAGun() {
		ControllerHero hero = Loop.Hero();
		var res = hero.GetComponent<ControllerResourse>();
		// SendMessage and the direct call reach the same handler. With no gun, the cycle goes from
		// the axe to Bow and back to Axe1.
		hero.gameObject.SendMessage("OnSmenWeapon");
		Assert.Equal("Bow", Weapon(res));
		hero.OnSmenWeapon();
		Assert.Equal("Axe1", Weapon(res));
		// GunYes adds the gun to the cycle, and the type flags pick the second bow and axe. The
		// order becomes Bow2, then Gun with Hands hidden, then Axe2 with Hands shown again.
		res.GunYes = 1;
		res.TypeBow = 1;
		res.TypeAxe = 1;
		hero.OnSmenWeapon();
		Assert.Equal("Bow2", Weapon(res));
		hero.OnSmenWeapon();
		Assert.Equal("Gun", Weapon(res));
		Assert.False(res.Hands.activeSelf);
		hero.OnSmenWeapon();
		Assert.Equal("Axe2", Weapon(res));
		Assert.True(res.Hands.activeSelf);
	}

	[Fact]
	public void AxeSwingTurnsItsCollidersOnAndOff() {
		ControllerHero hero = Loop.Hero();
		var res = hero.GetComponent<ControllerResourse>();
		// Each OnUse toggles Use between 1 and 0, and both axe colliders with it, so two calls
		// leave them off.
		hero.gameObject.SendMessage("OnUse");
		Assert.Equal(1, hero.Use);
		Assert.True(res.Axe1.GetComponent<BoxCollider2D>().enabled && res.Axe2.GetComponent<BoxCollider2D>().enabled);
		hero.OnUse();
		Assert.Equal(0, hero.Use);
		Assert.False(res.Axe1.GetComponent<BoxCollider2D>().enabled || res.Axe2.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void BowFiresEvery08SecondsWhileWoodAndStoneLastEachArrowCarryingTheShooter() {
		ControllerHero hero = Loop.Hero();
		var res = hero.GetComponent<ControllerResourse>();
		res.wood = 2;
		res.stone = 3;
		// One switch selects the bow and one OnUse starts firing. At 0.7 seconds (35 frames) no
		// arrow exists yet, since the first waits 0.8 seconds.
		hero.OnSmenWeapon();
		hero.OnUse();
		Loop.Run(0.7f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Strela"));
		// By 3.7 seconds only two arrows exist. Each costs one wood and one stone, so wood 2
		// allows two shots and leaves stone at 3 - 2 = 1, and BowInt is back to 0 once firing
		// stops.
		Loop.Run(3);
		GameObject[] arrows = GameObject.FindGameObjectsWithTag("Strela");
		Assert.Equal(2, arrows.Length);
		// Every arrow records the shooter's PhotonView owner id.
		Assert.All(arrows, a => Assert.Equal(hero.Player.GetComponent<PhotonView>().ownerId, a.GetComponent<Strela>().IDowner));
		Assert.Equal(0, res.wood);
		Assert.Equal(1, res.stone);
		Assert.Equal(0, hero.BowInt);
	}

	[Fact]
	public void GunShotCostsTwoStoneWaitsItsCooldownAndNeedsTwoStone() {
		ControllerHero hero = Loop.Hero();
		var res = hero.GetComponent<ControllerResourse>();
		res.GunYes = 1;
		res.stone = 5;
		// With GunYes set, two switches go bow, then gun.
		hero.OnSmenWeapon();
		hero.OnSmenWeapon();
		// The second, immediate OnUse is refused by the cooldown, leaving one bullet and 5 - 2 = 3
		// stone.
		hero.OnUse();
		hero.OnUse();
		Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
		Assert.Equal(3, res.stone);
		// After 0.9 seconds a second shot goes through, leaving 1 stone. Another 0.9 seconds later
		// the cooldown has passed, but 1 stone is short of 2, so the count stays at two bullets.
		Loop.Run(0.9f);
		hero.OnUse();
		Loop.Run(0.9f);
		hero.OnUse();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);
		Assert.Equal(1, res.stone);
	}

	[Fact]
	public void NightFallsAfterRandomNightAndTheDayAfter150SecondsTakesItsZombie() {
		ControllerHero hero;
		// A night may bring no zombie; the scene is played again until one comes. Six other clients hold
		// copies of the camera, and the night is theirs too, but only this one's brings the zombie.
		GameObject[] others = new GameObject[6];
		do {
			hero = Loop.Hero();
			// The copies get owners 2 to 7, standing for the six other clients.
			for (int i = 0; i < others.Length; i++) others[i] = Loop.RemoteCopy(hero.gameObject, i + 2);
			// RandomNight 1 makes night fall within 1.1 seconds (55 frames).
			hero.RandomNight = 1;
			Loop.Run(1.1f);
			Assert.True(hero.ImageNight.activeSelf);
		} while (GameObject.FindWithTag("Zombie") == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Zombie"));
		// Every copy has switched ModeTime to 1, the night value.
		Assert.All(others, o => Assert.Equal(1, o.GetComponent<ControllerHero>().ModeTime));
		// 300 keeps another night from starting while the day is timed. The night is still on at
		// 148 seconds and over by 151, and its zombie goes with it.
		hero.RandomNight = 300;
		Loop.Run(148);
		Assert.True(hero.ImageNight.activeSelf);
		Loop.Run(3);
		Assert.False(hero.ImageNight.activeSelf);
		Assert.Null(GameObject.FindWithTag("Zombie"));
	}

	[Fact]
	public void APlayerJoiningAtNightSeesTheWarningUntilCheckGo() {
		ControllerHero hero = Loop.Hero();
		// CheckNight takes the current mode: 0 leaves the warning and the night image off, and 1
		// shows both.
		hero.CheckNight(0);
		Assert.False(hero.ObjectPredupred.activeSelf || hero.ImageNight.activeSelf);
		hero.CheckNight(1);
		Assert.True(hero.ObjectPredupred.activeSelf && hero.ImageNight.activeSelf);
		// CheckGo closes the warning but stays in night mode 1.
		hero.CheckGo();
		Assert.False(hero.ObjectPredupred.activeSelf);
		Assert.Equal(1, hero.ModeTime);
	}

	[Fact]
	public void LeavingQuitsTheRoomAndLoadsTheMenu() {
		ControllerHero hero = Loop.Hero();
		PhotonNetwork.JoinRoom("Room 1");
		// Leaving clears the room and loads MenuMoo, which destroys the hero along with the game
		// scene.
		hero.gameObject.SendMessage("CheckLeave");
		Assert.Null(PhotonNetwork.room);
		Assert.Equal("MenuMoo", SceneManager.GetActiveScene().name);
		Assert.True(hero == null);
	}

	[Fact]
	public void ShopOpensHidingThePlayerLoadsGoldAndCloses() {
		// Gold is stored before the hero exists; the shop's buy manager holds 120 once the shop
		// opens.
		PlayerPrefs.SetInt("Gold", 120);
		ControllerHero hero = Loop.Hero();
		var player = hero.Player.GetComponent<SyncPlayerRestart>();
		hero.gameObject.SendMessage("OnMarket", 0);
		Assert.True(hero.ShopMarket.activeSelf);
		// Opening the shop hides the body and the HP bar and disables both the collider and the HP
		// component.
		Assert.False(player.Player.activeSelf || player.HpBar.activeSelf || player.GetComponent<CircleCollider2D>().enabled || player.GetComponent<HP>().enabled);
		Assert.Equal(120, hero._BuyManager.Gold);
		// OnMarket(1) closes both the shop and its button and turns all four parts back on.
		hero.OnMarket(1);
		Assert.False(hero.ShopMarket.activeSelf || hero.MarketButton.activeSelf);
		Assert.True(player.Player.activeSelf && player.HpBar.activeSelf && player.GetComponent<CircleCollider2D>().enabled && player.GetComponent<HP>().enabled);
	}

	[Fact]
	public void StoreShowsOneTabAndTheStoredSkinsOnlyWithTheirFlag() {
		ControllerHero hero = Loop.Hero();
		// With Skins at 0, OnSelectStore(2) lights the choose tab's sprite but leaves every panel
		// hidden. With the flag at 1 it shows the choose panel. The flag is reset to 0 at the end.
		PlayerPrefs.SetInt("Skins", 0);
		hero.OnSelectStore(1);
		Assert.True(hero.ParentMarket.activeSelf);
		Assert.Same(hero.SpriteMarketOn, hero.ImageMarket.sprite);
		Assert.Same(hero.SpriteSkinsOff, hero.ImageSkins.sprite);
		hero.OnSelectStore(2);
		Assert.Same(hero.SpriteChooseOn, hero.ImageChoose.sprite);
		Assert.False(hero.ParentChoose.activeSelf || hero.ParentMarket.activeSelf || hero.ParentSkins.activeSelf);
		PlayerPrefs.SetInt("Skins", 1);
		hero.OnSelectStore(2);
		Assert.True(hero.ParentChoose.activeSelf);
		PlayerPrefs.SetInt("Skins", 0);
	}

	[Fact]
	public void HudShowsFpsAndTheServerTimeInTheSystemLanguage() {
		ControllerHero hero = Loop.Hero();
		Loop.Run(0.22f);
		// 11 frames at 0.02 seconds read as 50 frames per second.
		Assert.Equal("FPS: 50", hero.TextFPS.text);
		Assert.StartsWith("Time: ", hero.TextTime.text);
		// After the six-character prefix comes a date that parses in the current culture and falls
		// within the last minute.
		Assert.InRange(DateTime.Parse(hero.TextTime.text.Substring(6)), DateTime.Now.AddMinutes(-1), DateTime.Now);
		Loop.Run(5);
		Assert.Equal(0, hero.tmGet);
		CultureInfo english = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		try {
			// A hero built under ru-RU shows the Russian label. The finally block restores the old
			// culture even if the check fails.
			Assert.StartsWith("Время: ", Loop.Hero().TextTime.text);
		} finally {
			CultureInfo.CurrentUICulture = english;
		}
	}

	[Fact]
	public void PlayerSetupLinksTheLocalPlayerAndRemovesOtherPlayersBlocks() {
		SceneManager.LoadScene("Game");
		// Another player's copy, already in the room, starts before the local player.
		var other = new GameObject("Player2", typeof(PhotonView), typeof(SaveVariables), typeof(Animator)) { tag = "PlayerGame" };
		other.GetComponent<PhotonView>().ownerId = 2;
		other.GetComponent<SaveVariables>().Head = other.transform;
		ControllerHero hero = GameScene.Build();
		var mine = new GameObject("Player1", typeof(PhotonView)) { tag = "BlockItems" };
		var stranger = new GameObject("Player9", typeof(PhotonView)) { tag = "BlockItems" };
		// Two frames let setup run. The local player becomes Player1, and its head and Animator
		// are linked into the hero and into the resources.
		Loop.Run(0.04f);
		GameObject player = hero.Player;
		Assert.Equal("Player1", player.name);
		Assert.Same(player.GetComponent<SaveVariables>().Head, hero.Head);
		Assert.Same(player.GetComponent<Animator>(), hero._Animator);
		Assert.Same(hero.Head.gameObject, hero.GetComponent<ControllerResourse>().Head);
		// The head carries no AddHeadResource after setup.
		Assert.True(hero.Head.GetComponent<AddHeadResource>() == null);
		// Of the two BlockItems objects, Player9 is removed and Player1, named like the local
		// player, stays.
		Assert.True(stranger == null);
		Assert.False(mine == null);
	}
}
