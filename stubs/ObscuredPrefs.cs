// Replacement for Anti-Cheat Toolkit's ObscuredPrefs: hands on to the PlayerPrefs stand-in.
namespace CodeStage.AntiCheat.ObscuredTypes {
	public static class ObscuredPrefs {
		public static int GetInt(string key) { return UnityEngine.PlayerPrefs.GetInt(key); }
	}
}
