/*
 * Returns login-screen text for the current UI language from a JSON resource decoded once and
 * cached, falling back to English for unknown languages.
 */
using UnityEngine;
using System.Collections;

public class LoginAsset
{
	private static Hashtable loadingLang = null;
	
	public static string GetLoginPhaseText (string key)
	{
		string language=HelperUtils.hlpGetUILanguage();
		if (loadingLang==null){
			TextAsset ta=Resources.Load("Lang/lang_login") as TextAsset;
			Hashtable ht=MiniJSON.jsonDecode(ta.text) as Hashtable;
			loadingLang=ht;
		}
		if (!loadingLang.ContainsKey(language)){
			language="en";
		}
		
		// A key missing from the language table is returned unchanged and logged.
		string text=key;
		Hashtable ht_text=loadingLang[language] as Hashtable;
		if (ht_text.ContainsKey(key)){
			text=ht_text[key].ToString();
		}else{
			Debug.Log("lang = "+language+" key = "+key);
		}
		
		return text;
	}
}
