/*
 * Once the object starts, downloads an XML list from url and takes its first two app elements in
 * turn. For each, it turns the image the element names into a sprite and stores it with the
 * element's id: the first app in the plain fields, the second in the End fields. A failed list
 * request is logged and stops the work; a failed image leaves its pair unset.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class LoadXmlImage : MonoBehaviour {
	public string url = "http://localhost/apps.xml";

	[HideInInspector]
	public string GooglePlayId;
	[HideInInspector]
	public string GooglePlayIdEnd;
	[HideInInspector]
	public Sprite mySprite;
	[HideInInspector]
	public Sprite mySpriteEnd;

	// Use this for initialization
	void Start () {
		StartCoroutine(LoadXml());
	}

	IEnumerator LoadXml(){
		WWW www = new WWW(url);
		yield return www;
		if(www.error != null){
			Debug.Log("No apps list: " + www.error);
			yield break;
		}
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(www.text);
		XmlNodeList apps = doc.GetElementsByTagName("app");
		if(apps.Count > 0){
			yield return StartCoroutine(LoadApp(apps[0], true));
		}
		if(apps.Count > 1){
			yield return StartCoroutine(LoadApp(apps[1], false));
		}
	}

	IEnumerator LoadApp(XmlNode app, bool isFirst){
		// A relative image value is resolved against the list's own address, so it can name a file
		// beside the list.
		WWW www = new WWW(new System.Uri(new System.Uri(url), app.Attributes["image"].Value).ToString());
		yield return www;
		Texture2D tex = www.texture;
		if(www.error != null || tex == null){
			yield break;
		}
		Sprite s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		if(isFirst){
			GooglePlayId = app.Attributes["id"].Value;
			mySprite = s;
		} else {
			GooglePlayIdEnd = app.Attributes["id"].Value;
			mySpriteEnd = s;
		}
	}
}
