/*
 * Timers raise random rods and break random buttons, and players lower rods through downRod. Every
 * raise or lower recounts the raised rods. Ten or more raised rods switch the alarm on, and all
 * rods raised starts repeating explosions. completeshutdown clears the broken flags, lowers every
 * rod and keeps rods from rising again.
 */
using UnityEngine;

public class corecontroller : MonoBehaviour {
 
public GameObject[] rods;
/// <summary>
/// true marks a raised rod; its 20 entries set how many rod indices the timers and checks walk.
/// </summary>
public bool[] up = new bool[20];
 public bool[] broken;
 public bool shutdown = false;

 public GameObject explosion;

public AudioClip siren;
public AudioClip background;

public AudioSource audioSource;
public bool sirenAudio = false;
public bool exploding = false;


  public Alarm_Rotate rot;

	// Use this for initialization
	void Start () {
		broken = new bool[20];
		
		// The first rod rises after 10 seconds and then every 10; buttons start breaking at 60
		// seconds and then every 20; the siren check runs every 4.25 seconds.
		InvokeRepeating("upRod",10,10);
		InvokeRepeating("breakButtons",60,20);
		InvokeRepeating("sirenAudioPlay",0,4.25f);
		
		audioSource.clip = background;
    	audioSource.Play();
		
		 rot = (Alarm_Rotate)GameObject.FindGameObjectWithTag("alarm").GetComponent("Alarm_Rotate");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	
	public void completeshutdown(){
		shutdown = true;
		for(int i=0;i < up.Length;i++){
			broken[i] = false;
			downRod(i);
		}
	}		
		
		
		
	public void upRod(){
		// Returns when every rod is up, so the retry loop below always finds a lowered rod.
		if(System.Array.IndexOf(up, false) < 0){
			return;
		}
		int randomRod = Random.Range(0,up.Length); //0-19);
		while(up[randomRod]==true){
			
			randomRod = Random.Range(0,up.Length); //0-19);
		}
		print(" "+randomRod);
		// After a shutdown the pick is discarded, so no rod rises.
		if(up[randomRod]==false && !shutdown){
			iTween.MoveTo(rods[randomRod],new Vector3(	rods[randomRod].transform.position.x,8.5f,rods[randomRod].transform.position.z),3);
			up[randomRod] = true;
		}
		doAlarmCheck();
	}
		
	public void breakButtons(){
			if(System.Array.IndexOf(broken, false) < 0){
				return;
			}
			int randomRod = Random.Range(0,broken.Length);
			while(broken[randomRod]==true){
				randomRod = Random.Range(0,broken.Length);
			}		
			Debug.Log(randomRod+" is now broken");
			broken[randomRod] = true;
	}
	
	public void downRod(int rodId){
		// A broken button leaves its rod raised, yet the alarm is still rechecked.
		if(up[rodId] == true && broken[rodId] == false){
			iTween.MoveTo(rods[rodId],new Vector3(	rods[rodId].transform.position.x,4.75f,rods[rodId].transform.position.z),3);
			up[rodId] = false;
		}
		
		doAlarmCheck();
	}
	
	public void doAlarmCheck(){
	int rodCount = 0;
		for(int k =0; k < up.Length;k++){
			if(up[k]==true){
				rodCount++;
			}
		}	
		Debug.Log(rodCount+"/"+rods.Length);
			// sirenAudio records the last alarm state, so alarmOn changes only when the count
			// crosses 10: going from 9 to 10 turns it on, and 10 to 9 turns it off.
			if(rodCount >= 10){
				if(!sirenAudio){
					rot.alarmOn = true;
					sirenAudio = !sirenAudio;
				}
			}
			else{
				if(sirenAudio){
					rot.alarmOn = false;
					sirenAudio = !sirenAudio;
				}
			}
			if(rodCount>=rods.Length && !exploding){
				Debug.Log("BOOM!!!!!!!!!");
				exploding = true;
//repeatedly instaniate explosions
				InvokeRepeating("explode",.5f,2);
			}
	}
	
	
	public void sirenAudioPlay(){
		if(rot.alarmOn == true){
			audioSource.PlayOneShot(siren);	
		}
	}
	
	public void explode(){
    	Instantiate(explosion,transform.position,transform.rotation);
    	
    	for(int i=0;i<rods.Length;i++){
    		Instantiate(explosion,rods[i].transform.position,rods[i].transform.rotation);
    	}
    	
	}
}
