/*
 * Acts as a modal dialog for as long as its object lives: it hides a shown banner, freezes game
 * time and audio, closes on Escape, and restores all three when destroyed.
 */
using UnityEngine;

public class DialogExitAddon : MonoBehaviour {
	BannerControl bc;
	
	void Start () {
		bc = FindObjectOfType(typeof(BannerControl)) as BannerControl;
		if(bc != null && bc.showBanner){
			GameManager.HideBanner();
		}
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Destroy(gameObject);
		}
	}
	
	void OnDestroy(){
		if(bc != null && bc.showBanner){
			GameManager.ShowBanner();
		}
		// Runs on any destruction, not only on Escape, so time and audio resume however the dialog
		// is removed.
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
}
