/*
 * Polls a feeding scene each frame. Once the DuaHau renderer is off and DuaHauAnimation's object
 * is inactive, it shows vetBan. It spawns WinEffect and shows BtnNext once vetBan is destroyed,
 * binhsua is off, my_char's stage is 0 and ThiaAn.time2Eat is at most zero.
 */
using UnityEngine;

public class P4Manager : MonoBehaviour {

	public GameObject vetBan;
	private bool eatDone;
	public SpriteRenderer DuaHau;
	public SpriteRenderer DuaHauAnimation;
	public SpriteRenderer binhsua;
	
	public GameObject BtnNext;
	
	public GameObject WinEffect;
	
	public Animator my_char;
	
	private bool isDone;
	// Use this for initialization
	void Start () {
		vetBan.SetActive(false);
		eatDone=false;
		isDone=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!eatDone)
			if(!DuaHau.enabled)
			if(!DuaHauAnimation.gameObject.activeSelf)
		{
				eatDone=true;
				vetBan.SetActive(true);
		}
		if(!isDone)
			if(eatDone)
			if(vetBan==null)
			if(!binhsua.enabled)
			if(my_char.GetInteger("stage")==0)
			if(ThiaAn.time2Eat<=0)
			{
			if(!isDone)
			{
			isDone=true;
			
			Instantiate(WinEffect,BtnNext.transform.position,Quaternion.identity);
			
			BtnNext.SetActive(true);
			
			}
			
			}
	}
}
