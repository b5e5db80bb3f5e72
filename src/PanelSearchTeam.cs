using UnityEngine;

/// <summary>
/// Has no behaviour yet; its Start and Update bodies are empty.
/// </summary>
public class PanelSearchTeam : MonoBehaviour {






    // Use this for initialization
    void Start () {



	}
	
	// Update is called once per frame
	void Update () {




    
    
    
    }
}
