/*
 * Runs the thought round. Every 10 seconds, if no thought is showing, it enables the tool
 * colliders, stops all tools and shows a random sprite from things, never the same one twice in a
 * row. Once timePlay thoughts have been shown, Update sets isSleep, hides the bubble and tweens
 * the tools to (0,-5). Three seconds later EndThink enables the lamp collider and hint, restarts
 * game sound and removes this component.
 */
using UnityEngine;

public class ThinkManager : MonoBehaviour {
	public Sprite[] things;
	public SpriteRenderer think;
	public SpriteRenderer onthink;

	private int timePlay=5;

	public GameObject[] musicTools;
	[HideInInspector]
	public static bool isSleep=false;

	public GhostGamePlay ghost;
	public GameObject Dark;

	public GameObject hintLamp;
	public Collider2D colLamp;
	// Use this for initialization
	void Start () {
		musics = FindObjectsOfType (typeof(MusicToolPlay)) as MusicToolPlay[];

		Dark.SetActive (false);
		// The ghost round, Dark and the lamp stay off until this round ends.
		ghost.gameObject.SetActive (false);
		colLamp.enabled = false;
		hintLamp.SetActive (false);
		isSleep = false;
		sametime = 0;
		totaltime = 0;
		think.renderer.enabled = false;
		onthink.renderer.enabled = false;
		foreach(GameObject g in musicTools){
			g.collider2D.enabled=false;
		}
		GameManager.StopGameSound ();
		InvokeRepeating ("UpdateThink", 0, 10);
	}


	private bool isDone;
	void Update () {
		if (!isDone) {
			// With timePlay 5, this fires on the frame after the fifth thought appears.
			if(totaltime>=timePlay){
				isSleep=true;
				think.renderer.enabled=false;
				onthink.renderer.enabled=false;
				foreach(GameObject g in musicTools){
					iTween.MoveTo(g,new Vector3(0,-5,0),3);
				}
				isDone=true;
				Invoke("EndThink",3);
			}
		}
	}

	private void EndThink(){
		colLamp.enabled = true;
		hintLamp.SetActive (true);
		GameManager.PlayGameSound ();
		Destroy (this);
	}

	private int sametime,totaltime;
	private Sprite preS;
	private MusicToolPlay[] musics; 

	private void UpdateThink(){
		if (totaltime >= timePlay) {
			return;
		}
		if (onthink.renderer.enabled) {
						// Waits for the current thought to be cleared before showing another.
						return;
				}
		foreach (GameObject g in musicTools) {
			g.collider2D.enabled=true;
		}
		foreach (MusicToolPlay s in musics) {
			s.StopPlay();
		}
		Sprite temp = things [Random.Range (0, things.Length)];
		// On a repeat of the previous sprite, it calls itself to draw again.
		if (temp.Equals (preS)) {
			UpdateThink ();
		} else {
			preS = temp;
			onthink.sprite = temp;
			totaltime++;
			think.renderer.enabled = true;
			onthink.renderer.enabled = true;
		}
	}
}
