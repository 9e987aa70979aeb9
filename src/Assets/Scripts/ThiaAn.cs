/*
 * A spoon that fills (shows its first child) on touching bat while onBat's object is active. It
 * empties into mouth only while My_char's stage is 0, setting stage 5 and lowering the static
 * time2Eat that P4Manager reads. When time2Eat reaches 0, Update hides onBat, removes the
 * ColliderHint and resets the scale.
 */
using UnityEngine;

public class ThiaAn : MonoBehaviour {
	
	public Collider2D mouth;
	public Collider2D bat;
	
	public Animator My_char;
	
	public SpriteRenderer onBat;
	
	private ColliderHint myHint;
	
	/// <summary>
	/// Static so other scripts can read it by class name; Start sets it back to 3 for each run of
	/// the scene.
	/// </summary>
	public static int time2Eat=3;
	
	private GameObject myEat;
	
	private Color colorTemp;
	
	// Use this for initialization
	void Start () {
		myEat=transform.GetChild(0).gameObject;
		myEat.SetActive(false);
		myHint=GetComponent<ColliderHint>();
		time2Eat=3;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(time2Eat<=0)
			if(onBat.enabled)
		{
			onBat.enabled=false;
			Destroy(myHint);
			transform.localScale=new Vector3(1,1,1);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(time2Eat<=0)
		{
			Debug.Log("DONE");
			return ;
		}
		if(other==bat)
			if(onBat.gameObject.activeSelf)
			myEat.SetActive(true);
		
		if(other==mouth)
			{
			if(My_char.GetInteger("stage")==0)
					if(myEat.activeSelf)
				{
					myEat.SetActive(false);
					My_char.SetInteger("stage",5);
					time2Eat--;
				}
		}
		
	}
	
}
