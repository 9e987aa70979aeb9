/*
 * Makes an instrument playable only while its sprite matches the one shown in onThink. A click
 * stops every cached MusicToolPlay, turns on its first child effect and audio, sets the baby stage
 * to 2 and hides the bubble and its parent. While ThinkManager.isSleep holds, each instance
 * silences itself and keeps the stage at 10.
 */
using UnityEngine;

public class MusicToolPlay : MonoBehaviour {
	public SpriteRenderer onThink;
	public Animator baby;

	private bool isPLaying;
	private Sprite myS;
	private GameObject songEffect;
	private MusicToolPlay[] musics; 

	// Use this for initialization
	void Start () {
		songEffect = transform.GetChild(0).gameObject;
		songEffect.SetActive (false);
		myS = GetComponent<SpriteRenderer>().sprite;
		isPLaying = false;
		// Cached once in Start, so instances created later are not stopped by clicks.
		musics = FindObjectsOfType (typeof(MusicToolPlay)) as MusicToolPlay[];
	}

	void Update () {
		if (ThinkManager.isSleep) {
			if(audio!=null){
				audio.Stop();
			}
			songEffect.SetActive (false);
			if (baby.GetInteger ("stage") != 10) {
				baby.SetInteger ("stage", 10);
			}
			if(isPLaying){
			isPLaying=false;
			}
		}
		else if(isPLaying && onThink.sprite!=myS && baby.GetInteger ("stage") != 1) {
			baby.SetInteger ("stage", 1);
		}
	}

	void OnMouseDown(){
		if(onThink.sprite!=myS){
			return;
		}
		
		if (ThinkManager.isSleep) {
			return;
		}

		// The list includes this instance, which is restarted just below.
		foreach(MusicToolPlay tool in musics){
			tool.StopPlay ();
		}
		songEffect.SetActive (true);
		if(audio!=null){
			audio.Play();
		}
		isPLaying = true;
		if (onThink.sprite == myS) {
			baby.SetInteger ("stage", 2);
			onThink.renderer.enabled=false;
			onThink.transform.parent.GetComponent<SpriteRenderer>().renderer.enabled=false;
		}else{
			if(baby.GetInteger ("stage") != 1) {
				baby.SetInteger ("stage", 1);
			}
			onThink.renderer.enabled=true;
			onThink.transform.parent.GetComponent<SpriteRenderer>().renderer.enabled=true;
		}
	
	}
	
	public void StopPlay(){
		if (audio != null) {
			audio.Stop ();
		}
		songEffect.SetActive (false);
		if(isPLaying){
		isPLaying=false;
		}
	}
}
