/*
 * An ad image. In Awake it finds the LoadXmlImage and TestConnect components on the object named
 * "LoadAdsApp" and hides itself without a connection. Otherwise it shows the first or end sprite,
 * chosen by isFirst, and hides itself if that sprite or its id is missing. gotoLink destroys the
 * object and opens the store page for the matching id.
 */
using UnityEngine;


public class XmlImage : MonoBehaviour
{
	
	public SpriteRenderer myXmlImage;
	
	/// <summary>
	/// Chooses the mySprite/GooglePlayId pair when true, mySpriteEnd/GooglePlayIdEnd when false.
	/// </summary>
	public bool isFirst;
	
private TestConnect Testconnect;
	private LoadXmlImage loadXmlImage;
	
	void Awake ()
	{
				if (isFirst) {
						loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
						Testconnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
			// SetActive(false) does not end Awake, so the Connected block below still runs; this
			// code never reactivates the object.
			if(!Testconnect.InternetConnect() || !Testconnect.Connected)
			{

								gameObject.SetActive (false);
						}
			if(Testconnect.Connected)
			{
				// A null sprite, or a null or empty id, hides the image; otherwise the loaded
				// sprite is shown.
				if(loadXmlImage.mySprite==null
				   || loadXmlImage.GooglePlayId==string.Empty
				   || loadXmlImage.GooglePlayId==null)
								gameObject.SetActive(false);
				else myXmlImage.sprite=loadXmlImage.mySprite;
				
			}
				} else {
						loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
						Testconnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
						
			if(!Testconnect.InternetConnect() || !Testconnect.Connected)
			{
								gameObject.SetActive (false);
						}
			if(Testconnect.Connected)
			{
				if(loadXmlImage.mySpriteEnd==null
				   || loadXmlImage.GooglePlayIdEnd==string.Empty
				   ||loadXmlImage.GooglePlayIdEnd==null)
					gameObject.SetActive(false);
				else myXmlImage.sprite=loadXmlImage.mySpriteEnd;
				
			}
				}
	}
	
	void gotoLink ()
	{
		if (isFirst) {
			
						if (loadXmlImage.mySprite != null
								|| loadXmlImage.GooglePlayId != string.Empty
								|| loadXmlImage.GooglePlayId != null) {
			
				// Unity defers Destroy to the end of the frame, so OpenURL below still runs.
				Destroy(gameObject);
								
				Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayId);
						}
		} else {
						if (loadXmlImage.mySpriteEnd != null
								|| loadXmlImage.GooglePlayIdEnd != string.Empty
								|| loadXmlImage.GooglePlayIdEnd != null) {

				Destroy(gameObject);
				
				Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
						}
		}
	}
	
	void DestroyXmlImage()
	{
		Destroy(gameObject);
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
