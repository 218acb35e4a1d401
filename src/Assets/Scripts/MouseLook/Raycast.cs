/*
 * Turns a left click or F press into an action on whatever the forward ray hits within distance.
 * The actions form a fixed chain of steps. The manual door must open first, and only then can the
 * phone flip. Every phone use counts and plays a random clip, and ten uses unlock the easter egg.
 * The egg unlocks the ending, which shuts the core down, while button hits lower single rods on
 * the core.
 */
using UnityEngine;



public class Raycast : MonoBehaviour {
 
	public float distance=10;
	public bool manualDoorIsOpen = false;
	public bool phoneIsFlipped = false;
	public bool easterEgg = false;
	public AudioSource audioSource;
    public AudioClip[] audioClips;
    /// <summary>
    /// Counts phone uses, including the first flip; the easter egg needs at least 10.
    /// </summary>
    public int goatAudioCount;
 
    /// <summary>
    /// Mouse button indices as Input.GetMouseButtonDown expects them: 0 left, 1 right, 2 middle.
    /// </summary>
    int lmb = 0;
	int rmb = 1;
	int mmb = 2;

 
// Use this for initialization
void Start () {
          // Locks and hides the cursor for the whole session.
          Screen.lockCursor = true;
}
 
	 
// Update is called once per frame
void Update () {
 
		 
RaycastHit hit;
Vector3 fwd = transform.TransformDirection(Vector3.forward);
Debug.DrawRay(transform.position, fwd * distance, Color.green);


	// Looked up by tag every frame; the buttons and the ending call into it.
	corecontroller core = (corecontroller)GameObject.FindGameObjectWithTag("core").GetComponent("corecontroller");	

		 if (Input.GetMouseButtonDown(lmb) || Input.GetKeyDown(KeyCode.F))
        {
         if (Physics.Raycast(transform.position, fwd, out hit, distance))
                   {
                                print("There is something in front of the object!");
								// The flag only goes from false to true here, so the door
								// animation plays once and the door then counts as open for every
								// later check.
								if(hit.transform.tag=="manualdoor" && !manualDoorIsOpen){
									print("hit door");
									hit.transform.animation.Play("ManualDoor");
									manualDoorIsOpen = !manualDoorIsOpen;
								}
								if(hit.transform.tag=="phone"){
									// audio
									
									if(!phoneIsFlipped){
										// Before the door is open, a phone hit does nothing, not
										// even count.
										if(manualDoorIsOpen){
											hit.transform.animation.Play("PhoneFlip");
											phoneIsFlipped = !phoneIsFlipped;	
											goatAudioCount++;				
											audioSource.PlayOneShot(audioClips[Random.Range(0,audioClips.Length)]);							
										}	
									}
									else{
										goatAudioCount++;
										audioSource.PlayOneShot(audioClips[Random.Range(0,audioClips.Length)]);
									}
									Debug.Log("goatcount"+goatAudioCount+manualDoorIsOpen);
								}
								if(hit.transform.tag=="easteregg"){
									// Example: the flip plus nine more phone uses gives
									// goatAudioCount 10, enough to play the message once.
									if(!easterEgg && manualDoorIsOpen && goatAudioCount >= 10){
										hit.transform.animation.Play("MessageEgg");
										easterEgg = !easterEgg;
									}
								}
								
								if(hit.transform.tag=="theend"){
									if(easterEgg && manualDoorIsOpen){
										hit.transform.animation.Play("TheEnd");
										// Lowers every rod regardless of broken buttons and stops
										// new rods from rising.
										core.completeshutdown();
									}	
								}
								
								
								print(hit.transform.tag);
								
								if(hit.transform.tag.StartsWith("button")){
									print("buttonPressed");
									hit.transform.animation.Play("buttonPress");
									
									Debug.Log(hit.transform.tag.Split('n')[1]);
									
									
									// Splitting the tag on 'n' leaves the number after "button":
									// "button12" gives ["butto", "12"], so index 1 is "12", which
									// lowers rod 1.
									string buttonTag =hit.transform.tag.Split('n')[1];
					
									// Fixed button-to-rod mapping; tags not listed play the press
									// animation but lower nothing.
									if(buttonTag =="1"){
										core.downRod(5);
									}
									else if(buttonTag =="2"){
										core.downRod(0);
									}
									else if(buttonTag =="3"){
										core.downRod(7);
									}
									
									else if(buttonTag =="5"){
										core.downRod(4);
									}
									else if(buttonTag =="6"){
										core.downRod(9);
									}
									else if(buttonTag =="7"){
										core.downRod(3);
									}
									else if(buttonTag =="8"){
										core.downRod(2);
									}
									else if(buttonTag =="10"){
										core.downRod(6);
									}
									else if(buttonTag =="11"){
										core.downRod(8);
									}
									else if(buttonTag =="12"){
										core.downRod(1);
									}
									else if(buttonTag =="13"){
										core.downRod(10);
									}
									else if(buttonTag =="14"){
										core.downRod(12);
									}
									else if(buttonTag =="16"){
										core.downRod(18);
									}
									else if(buttonTag =="17"){
										core.downRod(11);
									}
									else if(buttonTag =="18"){
										core.downRod(13);
									}
									else if(buttonTag =="19"){
										core.downRod(19);
									}
									else if(buttonTag =="20"){
										core.downRod(14);
									}
									else if(buttonTag =="21"){
										core.downRod(17);
									}
									else if(buttonTag =="23"){
										core.downRod(16);
									}
									else if(buttonTag =="24"){
										core.downRod(15);
									}
									
								}
                         }
                              
          }
 
  
}
 
}
