// Stand-in for the game's web server (www.game-server.example), in process and with no network: GetTime.php
// answers with this machine's current time.
using System;

public static class GameServer {
	public static string Answer(string url) {
		return url.EndsWith("/GetTime.php") ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : "";
	}
}
