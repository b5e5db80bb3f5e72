// Stand-in for Photon PUN classic. One process stands for the whole room: every live copy of a view (another
// object with the same viewID) stands for that object on another client.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Photon {
	public class MonoBehaviour : UnityEngine.MonoBehaviour {
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public class PunRPC : Attribute { }

public enum PhotonTargets { All }

public class PhotonMessageInfo { }

public class PhotonPlayer {
	public int ID = 1;
}

public class PhotonStream {
	readonly List<object> values;
	int next;
	public bool isWriting { get; }
	internal PhotonStream(bool writing, List<object> values) { isWriting = writing; this.values = values; }
	public void SendNext(object value) { values.Add(value); }
	public object ReceiveNext() { return values[next++]; }
}

public class PhotonView : Component {
	internal static int lastViewID;
	public int viewID = ++lastViewID;
	public int ownerId;
	public bool isMine { get { return ownerId == PhotonNetwork.player.ID; } }

	// Calls the [PunRPC] method of that name on the scripts of every copy of this view; null means no arguments.
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) {
		foreach (PhotonView view in PhotonNetwork.Views()) {
			if (view.viewID != viewID) continue;
			foreach (Component c in view.gameObject.components.ToArray()) {
				MethodInfo m = (c as UnityEngine.MonoBehaviour)?.Method(methodName);
				if (m != null && m.IsDefined(typeof(PunRPC))) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, parameters, null);
			}
		}
	}

	internal void Serialize(PhotonStream stream) {
		foreach (Component c in gameObject.components.ToArray()) {
			(c as UnityEngine.MonoBehaviour)?.Call("OnPhotonSerializeView", stream, new PhotonMessageInfo());
		}
	}
}

public static class PhotonNetwork {
	public static PhotonPlayer player = new PhotonPlayer();
	public static string room;

	public static void JoinRoom(string roomName) { room = roomName; }
	public static void LeaveRoom() { room = null; }

	// Copies the loaded prefab of that name; each view in the copy is new and the local player's.
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group) {
		GameObject copy = UnityEngine.Object.Instantiate(Resources.Load(prefabName), position, rotation);
		Own(copy.transform);
		return copy;
	}

	static void Own(Transform t) {
		foreach (Component c in t.gameObject.components) {
			if (c is PhotonView view) {
				view.viewID = ++PhotonView.lastViewID;
				view.ownerId = player.ID;
			}
		}
		foreach (Transform child in t.children) Own(child);
	}

	internal static List<PhotonView> Views() {
		var views = new List<PhotonView>();
		foreach (GameObject g in GameObject.scene.ToArray()) {
			PhotonView view = g.GetComponent<PhotonView>();
			if (view != null) views.Add(view);
		}
		return views;
	}

	// The serialization tick: each view of the local player's writes its scripts' state, and every other copy
	// reads it in the order written.
	internal static void Serialize() {
		List<PhotonView> views = Views();
		foreach (PhotonView view in views) {
			if (!view.isMine || view.destroyed) continue;
			var values = new List<object>();
			view.Serialize(new PhotonStream(true, values));
			foreach (PhotonView copy in views) {
				if (copy.viewID == view.viewID && !copy.isMine && !copy.destroyed) copy.Serialize(new PhotonStream(false, values));
			}
		}
	}
}
