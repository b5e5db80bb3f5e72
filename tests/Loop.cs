using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine and network stand-ins are one process-wide world, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Loop {
	// Runs the player loop for that many seconds at 50 frames a second, delivering a contact before each frame.
	public static void Run(float seconds, Action contact = null) {
		for (int i = (int)Math.Round(seconds * 50); i > 0; i--) {
			contact?.Invoke();
			PlayerLoop.Frame(0.02f);
		}
	}

	// A fresh game scene, as the example builds it, after its first frame.
	public static ControllerHero Hero() {
		SceneManager.LoadScene("Game");
		ControllerHero hero = GameScene.Build();
		Run(0.02f);
		return hero;
	}

	// A copy of a networked object as another client holds it: the same viewID, owned by another player.
	public static GameObject RemoteCopy(GameObject original, int owner = 2) {
		GameObject copy = UnityEngine.Object.Instantiate(original, original.transform.position, original.transform.rotation);
		copy.GetComponent<PhotonView>().ownerId = owner;
		return copy;
	}
}
