/*
 * A tap that runs water while held: mouse down shows WaterEffect and WaterCol and plays audio, and
 * mouse up hides them. Start sums the child counts under waterTrans into beginChild. After the
 * first press, once the total returns to that sum and waterDrops[0] is still inactive, it
 * activates all waterDrops, slides the parent out and slides nextObject in.
 */
using UnityEngine;

public class VoiTam : MonoBehaviour {

	public GameObject WaterEffect;
	public GameObject WaterCol;
	
	
	public Transform[] waterTrans;
	
	public Transform invisionPos;
	public Transform visionPos;
	
	public GameObject[] waterDrops;
	
	public GameObject nextObject;
	
	private bool isActive;
	
	private int beginChild;
	
	// Use this for initialization
	void Start () {
		isActive=false;
		foreach(GameObject go in waterDrops)
		{
			go.SetActive(false);
		}
		WaterEffect.SetActive(false);
		WaterCol.SetActive(false);
		
		foreach(Transform w  in waterTrans)
		{
			// beginChild starts at 0 and gathers the starting total here.
			beginChild+=w.childCount;
		}
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if(isActive)
			if(checkDone())
			if(!waterDrops[0].activeSelf)
			{
			foreach(GameObject go in waterDrops)
			{
				go.SetActive(true);
			}
			iTween.MoveTo(transform.parent.gameObject,invisionPos.position,2f);
			
			iTween.MoveTo(nextObject,visionPos.position,2f);
			
			}
	}
	
	void OnMouseDown()
	{
		if(!isActive)
			isActive=true;
		if(!WaterEffect.activeSelf)
		{
		WaterEffect.SetActive(true);
		WaterCol.SetActive(true);
		if(audio!=null)
			audio.Play();
		}
	}
	
	void OnMouseUp()
	{
		if(WaterEffect.activeSelf)
		{
		WaterEffect.SetActive(false);
		WaterCol.SetActive(false);
		if(audio!=null)
			audio.Stop();
		}
	}
	
	bool checkDone()
	{
		if(!isActive)
			return false;
		int count=0;
		foreach(Transform w  in waterTrans)
		{
			count+=w.childCount;
		}
		// The test is equality with the starting total, not zero: with 2 children at Start, adding
		// three and removing three brings the count back to 2 and finishes.
		if(count==beginChild)
		return true;
		else return false;
	}
}
