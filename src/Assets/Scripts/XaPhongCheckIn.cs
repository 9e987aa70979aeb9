/*
 * A soap particle that destroys itself at Start unless it has a parent whose collider bounds
 * overlap its own. On touching a "Water" object, or through Kill, it lowers its start alpha by 0.1
 * every half second. It destroys itself once the alpha drops below zero.
 */
using UnityEngine;

public class XaPhongCheckIn : MonoBehaviour {
	
	private bool isDone;
	// Use this for initialization
	void Start () {
		if(transform.parent!=null)
		{ 
		if(!this.collider2D.bounds.Intersects(transform.parent.collider2D.bounds))
		{
			Debug.Log ("I'm Partical,I'm not belong parent,I'm gone!");
			Destroy(gameObject);
		}
		}
		else { Debug.Log ("I'm Partical,I'm no parent,I'm gone!");
			Destroy(gameObject);
		}
	}
	
	public void Kill()
	{
		InvokeRepeating("Killer",0.5f,0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void Killer()
	{
	Color color=particleSystem.startColor;
	color.a-=(0.1f);
	// From alpha 1 this takes about ten or eleven ticks, roughly five seconds.
	if(color.a<0)
		Destroy(gameObject);
			particleSystem.startColor=color;
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		if(isDone)
			return ;
		if(other.tag=="Water")
		{
			// isDone stops a new repeating invoke from starting on every frame of contact.
			isDone=true;
			InvokeRepeating("Killer",0.5f,0.5f);
		}
	}
}
