using UnityEngine;

public class P2Manager : MonoBehaviour {

	
	public GameObject[] checker;
	
	public GameObject nextBtn;
	
	private bool isDone;
	
	public GameObject WinEffect;
	
	// Use this for initialization
	void Start () {
		isDone=false;
	}
	
	// Update is called once per frame
	void Update () {
		// isDone lets the win effect and the next button appear only once.
		if(!isDone)
			if(checkIsDone())
		{
			isDone=true;
			
			
			Instantiate(WinEffect,nextBtn.transform.position,Quaternion.identity);
			
			nextBtn.SetActive(true);
			
		}
	}
	
	/// <summary>
	/// Checks if giup giem tron thanh cong
	/// </summary>
	/// <returns>
	/// 	<c>true</c> if if is done; otherwise, <c>false</c>.
	/// </returns>
	bool checkIsDone()
	{
		// Done when no checker has children left; an empty array counts as done at once.
		foreach (GameObject element in checker)
		{
			if(element.transform.childCount>0)
				return false;
		}
		return true;
	}
}
