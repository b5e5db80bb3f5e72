/*
 * GoStay stays true unless a 2D trigger touches an object tagged BlockItems, Wood, Stone, Food or
 * Tower.
 */
using UnityEngine;

public class StayNoneTrigger : MonoBehaviour {
    public bool GoStay = true;
    // Use this for initialization
    void Awake () {
        GoStay = true;

    }
	
	void Start () {
	
	}

    void OnEnable()
    {
        GoStay = true;
    }

    void Update()
    {




    }

    void  OnTriggerStay2D(Collider2D other2D)
    {
        if (other2D.gameObject.tag == "BlockItems" || other2D.gameObject.tag == "Wood" || other2D.gameObject.tag == "Stone" || other2D.gameObject.tag == "Food" || other2D.gameObject.tag == "Tower")
        {
            GoStay = false;
        }

    }

    void OnTriggerExit2D(Collider2D other2D)
    {
        // Any exit resets it; a tagged collider that still overlaps clears it again on its next
        // stay callback.
        GoStay = true;

    }
    

}
