using UnityEngine;

public class SamboChecker : MonoBehaviour {
	
	private bool isDone;
	
	public SpriteRenderer[] srs; //there is not null to go
	
	public GameObject nextObject;
	
	public Transform posVision;
	public Transform posInvision;
	
	// Use this for initialization
	void Start () {
		isDone=false;
		nextObject.transform.position=posInvision.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isDone)
			if(checkDone())
		{
			isDone=true;
			// nextObject slides into view seven seconds after completion, and only once.
			Invoke("nextStep",7f);
		}
	}
	
	/// <summary>
	/// Done when every renderer in srs is disabled; an empty array counts as done at once.
	/// </summary>
	bool checkDone()
	{
		foreach(SpriteRenderer sr in srs)
		{
			if(sr.enabled==true)
				return false;
		}
		return true;;
	}
	
	void nextStep()
	{
		iTween.MoveTo(nextObject,iTween.Hash("position" ,posVision.position, "time" ,2));
	}
}
