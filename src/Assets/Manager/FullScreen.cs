using UnityEngine;

public class FullScreen : MonoBehaviour {
	public bool EnableBanner = true;
	public float bannerHeight = 0.1f;

	// Update is called once per frame
	void Update () {
		if(EnableBanner){
			camera.rect = new Rect(0, bannerHeight, 1, 1 - bannerHeight);
		} else {
			camera.rect = new Rect(0, 0, 1, 1);
		}
	}
}
