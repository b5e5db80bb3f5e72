/*
 * Picks the Russian sprite on a Russian system language, otherwise the English one, only at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSprite : MonoBehaviour {
	public Sprite SprireENG;
	public Sprite SpriteRUS;
	void Start () {
		if(Application.systemLanguage == SystemLanguage.Russian){
			GetComponent<Image>().sprite = SpriteRUS;	
		}else{
			GetComponent<Image>().sprite = SprireENG;
		}
	}
	
	void Update () {
	
	}
}
