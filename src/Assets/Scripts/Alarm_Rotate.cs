/*
 * While alarmOn is set, spins rotatingObject about its up axis and sets every light to intensity
 * 8; otherwise the lights are set to 0.
 */
using UnityEngine;

public class Alarm_Rotate : MonoBehaviour {

public GameObject rotatingObject;
public bool alarmOn = false;
public Light[] lights;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(alarmOn == true){
			rotatingObject.transform.Rotate(Vector3.up * Time.deltaTime* 500);
			foreach (Light l in lights){
				l.intensity = 8;
			}
		}
		else{
			foreach (Light l in lights){
				l.intensity = 0;
			}
		}
	}
}
