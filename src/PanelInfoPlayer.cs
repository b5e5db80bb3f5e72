using UnityEngine;
using UnityEngine.UI;
public class PanelInfoPlayer : MonoBehaviour {

    public Text TextName;
    public Text Number;




    public GameObject AddPlayerBut;
    public GameObject DeletePlayerBut;

   public int OwnerID;

	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {



    


    }


    /// <summary>
    /// Sets the visible name and number; num is written as its decimal text, so 0 shows as "0".
    /// </summary>
    public void OnTextName(string name, int num)
    {
        TextName.text = name;
        Number.text = num.ToString();

    }
}
