/*
 * Empty component with no fields and no behaviour of its own.
 */
using UnityEngine;

public class HpDoor : MonoBehaviour {

	public HpDoor(){
	
	}

void Start () {
	
}

void Update () {
	
}
}
