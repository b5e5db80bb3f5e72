// The start: does Unity's part for the game scene. It builds the scene's objects as the scene holds them
// (missing art is a blank sprite), runs the player loop at 50 frames a second of game time, and reads lines
// from standard input until it ends: "wait S", "move X Y", "aim X Y", or a button click sent to the NewCam
// object (a method name and an optional int). After each line it prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program {
	static void Main() {
		SceneManager.LoadScene("Game");
		ControllerHero hero = GameScene.Build();
		GameObject cam = hero.gameObject;
		var res = cam.GetComponent<ControllerResourse>();
		PlayerLoop.Frame(0.02f);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			if (word[0] == "wait") {
				for (int i = (int)Math.Round(Number(word[1]) * 50); i > 0; i--) PlayerLoop.Frame(0.02f);
			} else if (word[0] == "move") {
				hero.MoveImageJoy.rectTransform.anchoredPosition = new Vector2(Number(word[1]), Number(word[2]));
			} else if (word[0] == "aim") {
				hero.rotateJoy.stick = new Vector2(Number(word[1]), Number(word[2]));
			} else {
				cam.SendMessage(word[0], word.Length > 1 ? int.Parse(word[1]) : null);
			}
			Show(hero, res);
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static string Shown(params GameObject[] objects) {
		foreach (GameObject g in objects) {
			if (g.activeSelf) return g.name;
		}
		return "none";
	}

	static void Show(ControllerHero hero, ControllerResourse res) {
		string scene = "scene " + SceneManager.GetActiveScene().name;
		if (hero == null) {
			Console.WriteLine(scene);
			return;
		}
		Console.WriteLine("player " + hero.Player.transform.position + " head " + Math.Round(hero.Head.eulerAngles.z)
			+ " weapon " + Shown(res.Axe1, res.Axe2, res.Bow, res.Bow2, res.Gun) + " Use " + hero.Use + " BowInt " + hero.BowInt
			+ " wood " + res.wood + " stone " + res.stone + " food " + res.food
			+ " arrows " + GameObject.FindGameObjectsWithTag("Strela").Length + " bullets " + GameObject.FindGameObjectsWithTag("Bullet").Length
			+ " night " + (hero.ImageNight.activeSelf ? "on" : "off") + " zombies " + GameObject.FindGameObjectsWithTag("Zombie").Length
			+ " shop " + (hero.ShopMarket.activeSelf ? "open" : "closed") + " tab " + Shown(hero.ParentSkins, hero.ParentMarket, hero.ParentChoose, hero.ParentChooseWeapon)
			+ " | " + hero.TextFPS.text + " | " + hero.TextTime.text + " | " + scene);
	}
}
