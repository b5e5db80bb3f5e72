using UnityEngine;

/// <summary>
/// An arrow or bullet; IDowner is the owner id of the player who fired it.
/// </summary>
public class Strela : MonoBehaviour {
	public int IDowner;
}
