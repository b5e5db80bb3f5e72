/*
 * Deactivates its object after 2.5 active seconds, zeroing the timer for next activation.
 */
using UnityEngine;

public class DisablePanel : MonoBehaviour {
	public float tm;


	void Start () {
	
	}

	void Update () {
		tm += Time.deltaTime;
		if(tm >= 2.5f){

			tm = 0;
			gameObject.SetActive(false);
		}

	}
}
