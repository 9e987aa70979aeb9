using UnityEngine;

public class ChangeSpriteOnDrag : MonoBehaviour {
	
	public Sprite onDragSprite;
	private Sprite StartSprite;
	
	private Vector3 startPos;
	private SpriteRenderer sr;
	
	// Use this for initialization
	void Start () {
		sr=GetComponent<SpriteRenderer>();
		StartSprite=sr.sprite;
		startPos=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Any offset from the position saved in Start counts as a drag; only an exact return
		// restores StartSprite.
		if(transform.position!=startPos)
		{
			sr.sprite=onDragSprite;
		}
		else
		{
			sr.sprite=StartSprite;
		}
	}
}
