/*
 * Sets the Russian text for a Russian system language, else English, once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour {

	public string TextENG;
	public string TextRUS;

	void Start () {
		if(Application.systemLanguage == SystemLanguage.Russian){
			GetComponent<Text>().text = TextRUS;
		}else{
			GetComponent<Text>().text = TextENG;
		}
	}
	
	void Update () {
	
	}
}
