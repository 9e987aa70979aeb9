/*
 * Runs the guessing round. A bubble shows a random thinker sprite, and the baby animator goes to
 * stage 1 when a frame countdown runs out. A correct toy resets that countdown. UpdateThinker
 * shows a new thought only while the bubble is hidden. After the count falls below zero, it calls
 * EndThink once, which sets the static isSleep, slides every toy to ToyPosEnd and shows the win
 * effect and next button.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThinkingManager : MonoBehaviour
{
	
	
	private SpriteRenderer mysr;
	private SpriteRenderer myThinkItem;
	
	public Sprite[] thinker;
	
	public Animator baby;
	[HideInInspector]
	public static bool isSleep=false;
	
	public int BabyWaitTime=100;
	/// <summary>
	/// Counts down once per shown thought: values 8 through 0 each show one, so nine thoughts
	/// appear, and the call that finds -1 ends the round.
	/// </summary>
	private int thinkTime=8;
	
	public GameObject nextBtn;
	
	public GameObject WinEffect;
	
	public Transform ToyPosEnd;
	
	public GameObject[] toys;
	
	// Use this for initialization
	void Start ()
	{
		isSleep=false;
		
		
		Debug.Log("BMN");
		doneThink=false;
		
		// Measured in frames, since Update lowers it by one each frame.
		wait4cryTime=BabyWaitTime;
		
		spawned=new List<int>();
		
		
		temp1=-1;
		temp2=-1;
		
		mysr=GetComponent<SpriteRenderer>();
		myThinkItem=transform.GetChild(0).GetComponent<SpriteRenderer>();
		
		mysr.enabled=false;
		myThinkItem.enabled=false;
		
		// The first thought appears one second after Start.
		Invoke("UpdateThinker",1f);
	}
	
	private int temp1, temp2;
	private List<int> spawned;
	
	
	// Update is called once per frame
	
	private int wait4cryTime;
	private bool doneThink;
	void Update ()
	{
		if(isSleep)
		{
			if(mysr.enabled)
				mysr.enabled=false;
			if(myThinkItem.enabled)
				myThinkItem.enabled=false;
			if(baby.GetInteger("stage")!=-1)
			baby.SetInteger("stage",-1);
			if(baby.audio!=null)
			if(baby.audio.isPlaying)
				baby.audio.Stop();
			return ;
		}
		wait4cryTime--;
		// After BabyWaitTime frames with no reset, the baby is held in stage 1.
		if(wait4cryTime<0)
		{
			if(baby.GetInteger("stage")!=1)
				baby.SetInteger("stage",1);
		}
		else
		{
		}
			
	}
	
	
	
	public void UpdateThinker()
	{
		if(thinkTime<0)
		{
			print("thinkTime<0");
			if(!doneThink)
			{
				doneThink=true;
				EndThink();
			}
			return ;
		}
		// Returns while a thought is on screen, so extra calls don't replace it or use up
		// thinkTime.
		if(mysr.enabled)
			return;
		mysr.enabled=true;
		myThinkItem.enabled=true;
		
		myThinkItem.sprite=thinker[nextRandom()];
		
		thinkTime--;
		
		
	}
	
	public void CheckThink(Sprite sr)
	{
		if(sr==myThinkItem.sprite)
		{
			Debug.Log("SMILE");
			wait4cryTime=BabyWaitTime;
			
			myThinkItem.enabled=false;
			mysr.enabled=false;
			if(baby.GetInteger("stage")!=0)
				baby.SetInteger("stage",0);
		}
		else
			{
			Debug.Log("CRY");
			// Zero makes the next Update push it below zero, so crying continues.
			wait4cryTime=0;
			if(baby.GetInteger("stage")!=1)
			baby.SetInteger("stage",1);
			}
	}
	
	/// <summary>
	/// Rerolls recursively until the index differs from the last one (when one was picked) or the
	/// last two picked. For example, after [2, 0] a roll of 0 or 2 retries. It can only return if
	/// thinker has at least 2 sprites for the second pick and 3 after that.
	/// </summary>
	int nextRandom()
	{
		int num=Random.Range(0,thinker.Length);
		if(spawned.Count==1)
		{
			if(num!=spawned[0])
			{
				spawned.Add(num);
				return num;
			}
			else
				return nextRandom();
		}
		if(spawned.Count>=2)
		{
			int count=spawned.Count;
			if(num!=spawned[count-1]&&num!=spawned[count-2])
			{
				spawned.Add(num);
				return num;
			}
			else
				return nextRandom();
		}
		
		spawned.Add(num);
		return num;
	}
	
	void EndThink()
	{
		isSleep=true;
		
		foreach(GameObject toy in toys)
		{
			iTween.MoveTo(toy,ToyPosEnd.position,2f);
		}
		
		Instantiate(WinEffect,nextBtn.transform.position,Quaternion.identity);
		nextBtn.SetActive(true);
		
	}
	
	void callSleep ()
	{
		baby.SetInteger("stage",-1);
		isSleep=true;
	}
	
	public void HideThink ()
	{
		mysr.enabled=false;
		myThinkItem.enabled=false;
		wait4cryTime=BabyWaitTime;
		Debug.Log("SMILE");
		// Stage 2 is what a correct toy sets; CheckThink uses stage 0 instead.
		baby.SetInteger("stage",2);
		
	}
	
}
