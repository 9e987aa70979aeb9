/*
 * Runs the catch round. It keeps up to three random ghost prefabs alive as children at random
 * startPos points, each wired with Bum as its DiePrefab. When clicks push num to 50, it clears the
 * children and shows winEffect and nextBtn once. With isEnd set and a connection, it also hides
 * the banner and opens both menus.
 */
using UnityEngine;

public class GhostGamePlay : MonoBehaviour {

	public GameObject[] ghost;
	public Transform[] startPos;

	public GameObject Bum;

	[HideInInspector]
	public static int num=0;

	public GameObject nextBtn;

	public GameObject winEffect;

	public AudioClip ghost_sound;
	private bool isDone;

	public bool isEnd;

	public GameObject menu1;

	public GameObject menu2;

	private TestConnect Connect;

	private bool showEndOnce=true;

	// Use this for initialization
	void Start () {
		// num is static, so it is reset here to start each round from zero.
		num = 0;
		isDone = false;
		InvokeRepeating ("PlaySound", 3, 4);
	}
	
	// Update is called once per frame
	void Update () {
		// After the win this returns every frame, so no further creatures spawn.
		if (num >= 50) {
			if(!isDone){
				foreach(Transform t in transform){
					Destroy(t.gameObject);
				}
				isDone=true;
				Instantiate(winEffect,nextBtn.transform.position,Quaternion.identity);
				if (isEnd) {
					Debug.Log("aaa");
					if(showEndOnce){
					showEndOnce=false;
						// Needs a scene object named "LoadAdsApp" with a TestConnect component.
						Connect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
						if (Connect.Connected) {
							GameManager.HideBanner ();
							GameObject.Find ("CamLanscape").GetComponent<FullScreen> ().EnableBanner = false;
							menu1.SetActive (true);
							menu2.SetActive (true);
						}
					}
				}
				nextBtn.SetActive(true);
			}
			return;
		}
		// At most one spawn per frame, so an emptied group refills over three frames.
		if (transform.childCount < 3) {
			GameObject g=(GameObject)Instantiate(ghost[Random.Range(0,ghost.Length)],startPos[Random.Range(0,startPos.Length)].position,Quaternion.identity);
			// Each prefab in ghost must carry a FishController.
			g.GetComponent<FishController>().DiePrefab=Bum;
			g.transform.parent=transform;
		}
	}

	private void PlaySound(){
		if(!isDone){
			AudioSource.PlayClipAtPoint (ghost_sound, Vector3.zero);
		}
	}
}
