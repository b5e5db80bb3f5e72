/*
 * Holds one int, OneUdar; GameScene adds it to both axe objects.
 */
using UnityEngine;

public class OnTrigger : MonoBehaviour {
	public int OneUdar;
}
