/*
 * Covers the menu-side scripts by making each object by hand in a freshly loaded scene, setting
 * its fields, and stepping 0.02-second frames with Loop.Run. Scene loads are part of the checks:
 * which scene becomes active, and which objects survive the load. Objects kept across loads are
 * destroyed at the end, and the UI culture is put back, so the next test starts from the same
 * world.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The logo, the menu scene, the language, rooms and team, and the small UI helpers.
public class MenuTests {
	[Fact]
	public void LogoLoadsTheMenuOnlyOnceItsAnimationStops() {
		SceneManager.LoadScene("Logo");
		var logo = new GameObject("Logo", typeof(Animation), typeof(AnimationLogo));
		logo.GetComponent<AnimationLogo>()._Animation = logo.GetComponent<Animation>();
		// While the animation reports playing, a whole second passes with the Logo scene still
		// active. One frame after it stops, MenuMoo is loaded.
		logo.GetComponent<Animation>().isPlaying = true;
		Loop.Run(1);
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);
		logo.GetComponent<Animation>().isPlaying = false;
		Loop.Run(0.02f);
		Assert.Equal("MenuMoo", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MenuMillTurnsAndTheMusicRestartsAndOutlivesSceneLoads() {
		SceneManager.LoadScene("MenuMoo");
		var mill = new GameObject("Mill", typeof(MillAnimMenu));
		// SpeedRotate 2 for 10 frames (0.2 seconds) gives 20 degrees, so the mill turns by its
		// speed every frame.
		mill.GetComponent<MillAnimMenu>().SpeedRotate = 2;
		var music = new GameObject("Music", typeof(AudioSource), typeof(RepeatMusic));
		var repeat = music.GetComponent<RepeatMusic>();
		repeat._AudioSource = music.GetComponent<AudioSource>();
		repeat.clip = new AudioClip();
		var keeper = new GameObject("Keeper", typeof(Dontdestroy));
		Loop.Run(0.2f);
		Assert.Equal(20, mill.transform.eulerAngles.z, 3);
		Assert.True(repeat._AudioSource.isPlaying);
		Assert.Same(repeat.clip, repeat._AudioSource.clip);
		// Stopping the source by hand makes the music start again on the next frame.
		repeat._AudioSource.isPlaying = false;
		Loop.Run(0.02f);
		Assert.True(repeat._AudioSource.isPlaying);
		// Loading Game destroys the menu mill but not the music or the keeper.
		SceneManager.LoadScene("Game");
		Assert.True(mill == null);
		Assert.False(music == null || keeper == null);
		// The menu loaded again brings its keeper again; the one kept stays alone.
		var again = new GameObject("Keeper", typeof(Dontdestroy));
		// Within one frame the newer keeper removes itself and the first one stays.
		Loop.Run(0.02f);
		Assert.True(again == null);
		Assert.False(keeper == null);
		// Destroyed by hand, since otherwise they would outlive every scene load into later tests.
		Object.Destroy(music);
		Object.Destroy(keeper);
	}

	[Fact]
	public void TextAndSpriteFollowTheSystemLanguage() {
		CultureInfo before = CultureInfo.CurrentUICulture;
		try {
			// Each culture gets a fresh menu scene with a new label and picture, so one frame
			// shows the choice made for that culture.
			foreach (string culture in new[] { "en-US", "ru-RU" }) {
				CultureInfo.CurrentUICulture = new CultureInfo(culture);
				SceneManager.LoadScene("MenuMoo");
				var label = new GameObject("Label", typeof(Text), typeof(LanguageText)).GetComponent<LanguageText>();
				label.TextENG = "Play";
				label.TextRUS = "Играть";
				var picture = new GameObject("Picture", typeof(Image), typeof(LanguageSprite)).GetComponent<LanguageSprite>();
				picture.SprireENG = new Sprite();
				picture.SpriteRUS = new Sprite();
				Loop.Run(0.02f);
				bool russian = culture == "ru-RU";
				Assert.Equal(russian ? "Играть" : "Play", label.GetComponent<Text>().text);
				Assert.Same(russian ? picture.SpriteRUS : picture.SprireENG, picture.GetComponent<Image>().sprite);
			}
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
	}

	[Fact]
	public void RoomButtonJoinsTheRoomOnItsLabelAndTheTeamPanelShowsAPlayer() {
		SceneManager.LoadScene("MenuMoo");
		var button = new GameObject("Room", typeof(RoomInfoButton)).GetComponent<RoomInfoButton>();
		button.TextName = GameScene.Ui<Text>("Name", button.gameObject);
		button.TextName.text = "Forest 7";
		// The room joined is the one named on the button's label.
		button.gameObject.SendMessage("OnConnect");
		Assert.Equal("Forest 7", PhotonNetwork.room);
		var panel = new GameObject("Panel", typeof(PanelInfoPlayer)).GetComponent<PanelInfoPlayer>();
		panel.TextName = GameScene.Ui<Text>("Name", panel.gameObject);
		panel.Number = GameScene.Ui<Text>("Number", panel.gameObject);
		// The panel writes the name and the number, with 0 shown as "0".
		panel.OnTextName("Bob", 0);
		Assert.Equal("Bob", panel.TextName.text);
		Assert.Equal("0", panel.Number.text);
	}

	[Fact]
	public void PanelHidesAfter25SecondsAndAChildStaysUprightUnderATurningParent() {
		SceneManager.LoadScene("Game");
		var panel = new GameObject("Panel", typeof(DisablePanel));
		var parent = new GameObject("Parent", typeof(MillAnimMenu));
		parent.GetComponent<MillAnimMenu>().SpeedRotate = 5;
		GameObject upright = GameScene.Child("Label", parent, typeof(RotateWorldZero));
		// At 2.4 seconds (120 frames) the panel is still on; by 2.6 seconds (130 frames) it is
		// off, which puts the cutoff between the two.
		Loop.Run(2.4f);
		Assert.True(panel.activeSelf);
		// The child's right axis stays at world x 1 even though the parent has turned 5 degrees a
		// frame, 600 degrees by now.
		Assert.Equal(1, upright.transform.right.x, 3);
		Assert.NotEqual(0, parent.transform.eulerAngles.z);
		Loop.Run(0.2f);
		Assert.False(panel.activeSelf);
	}
}
