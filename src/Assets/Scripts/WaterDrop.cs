/*
 * Every timeToMakeThing seconds, starting 0.1 s after Start, it may spawn _thing as a child near
 * this object and play SoundWater. The spawn is offset by up to 0.2 on x and y.
 */
using UnityEngine;

public class WaterDrop : MonoBehaviour {
	
	public GameObject _thing;
	public AudioClip SoundWater;
	public float timeToMakeThing=2f;
	public int MaybeHave=2;
	// Use this for initialization
	void Start () {
		InvokeRepeating("Makething",0.1f,timeToMakeThing);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Makething()
	{
		// Integer Random.Range excludes the upper bound, so MaybeHave 2 yields 0 or 1 and spawns
		// on about half the ticks.
		if(Random.Range(0,MaybeHave)==0)
			if(transform.renderer.enabled)
				if(gameObject.activeSelf)
		{
			Vector3 tempvt=new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f),0);
			GameObject go=(GameObject) Instantiate(_thing,transform.position+tempvt,_thing.transform.rotation);
			if(SoundWater!=null)
			AudioSource.PlayClipAtPoint(SoundWater,transform.position);
			go.transform.parent=transform;
		}
	}
}
