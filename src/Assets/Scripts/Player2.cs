/*
 * While this object moves inside a "BabyBody" trigger, it spawns xaphongPrefab at its position,
 * parents the copy to that body and plays its own audio. Touching any "XaPhong"-tagged object
 * destroys that object.
 */
using UnityEngine;

public class Player2 : MonoBehaviour {
	
	public GameObject xaphongPrefab;
	
	private Vector3 PrePos;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.tag=="BabyBody")
		{
		// Spawns only if the position changed since the last stay callback, so holding still adds
		// nothing.
		if(Vector3.Distance(transform.position,PrePos)>0f)
		{
			GameObject go=(GameObject) Instantiate(xaphongPrefab,transform.position,Quaternion.identity);
			if(audio!=null)
				if(!audio.isPlaying)
					audio.Play();
			go.transform.parent=other.transform;
		}
		PrePos=transform.position;
		}
		
		
		if(other.tag=="XaPhong")
			Destroy(other.gameObject);
		
	}
}
