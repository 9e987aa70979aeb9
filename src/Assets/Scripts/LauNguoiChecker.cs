using UnityEngine;

public class LauNguoiChecker : MonoBehaviour {
	
	private bool isDone;
	
	public GameObject[] checkers; //there is not null to go
	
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
		// isDone makes the delayed nextStep get scheduled only once.
		if(!isDone)
			if(checkDone())
		{
			isDone=true;
			Debug.Log("Lau xong");
			Invoke("nextStep",2f);
		}
	}
	
	/// <summary>
	/// Destroyed Unity objects compare equal to null, so this is done once every checker is
	/// destroyed. An empty array counts as done at once.
	/// </summary>
	bool checkDone()
	{
		foreach(GameObject checker in checkers)
		{
			if(checker!=null)
				return false;
		}
		
		return true;
	}
	
	void nextStep()
	{
		collider2D.enabled=false;
		iTween.MoveTo(transform.parent.gameObject,posInvision.position,2f);
		iTween.MoveTo(nextObject,posVision.position,2f);
	}
}
