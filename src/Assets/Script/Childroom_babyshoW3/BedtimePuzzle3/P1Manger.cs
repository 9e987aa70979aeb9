/*
 * Shows the hint while Luoc sits at its start and hairs still has children. Activates thinkManager
 * once hairs has none, whether or not Luoc has moved. Moving Luoc away hides the hint.
 */
using UnityEngine;

public class P1Manger : MonoBehaviour {

	public GameObject hint;
	public Transform hairs;
	public GameObject Luoc;
	public GameObject thinkManager;
	public GameObject nextBtn;

	private Vector3 LuocStartPos;
	// Use this for initialization
	void Start () {
		hint.SetActive (true);
		LuocStartPos = Luoc.transform.position;
		// The thought round stays inactive until every child of hairs is gone.
		thinkManager.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (Luoc.transform.position == LuocStartPos) {
			if (hairs.childCount > 0) {
				if (!hint.activeSelf) {
						hint.SetActive (true);
				}
			} else {
				if(!thinkManager.activeSelf){
					thinkManager.SetActive(true);
				}
				if(hint.activeSelf){
					hint.SetActive(false);
				}
			}
		} else {
			if (hint.activeSelf) {
					hint.SetActive (false);
			}
			if(hairs.childCount<=0 && !thinkManager.activeSelf){
				thinkManager.SetActive(true);
			}
		}
	}
}
