/*
 * A player's hit points in _HP; the tests start players at 100.
 */
using UnityEngine;

public class HP : MonoBehaviour {
	public float _HP;
}
