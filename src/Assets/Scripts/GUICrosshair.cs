/*
 * Draws a 50-pixel crosshair texture centred on the screen while the shared OriginalOn flag stays
 * true.
 */
using UnityEngine;

public class GUICrosshair : MonoBehaviour {
	
	public Texture2D crosshairTexture;
	public Rect position;
	public static bool OriginalOn = true;
	
void Start ()
{
	position = new Rect (Screen.width / 2 - 25, Screen.height / 2 - 25, 50, 50);
}
void OnGUI ()
{
	if(OriginalOn == true){
		GUI.DrawTexture (position, crosshairTexture); 
	}
}
	
}
