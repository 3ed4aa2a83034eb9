/*
 * Holds a plain, non-MonoBehaviour help dialog. Unity never calls its OnGUI on its own, so the
 * owner must call it from an OnGUI. showed and notshow switch drawing on and off, and a click on
 * the OK button raises button_k.
 */
using UnityEngine;
using oldUtil;


public class control_help 
{

	Texture2D help_dailog;
	GUISkin button_helpok;
		
	public bool isshow;
	public Rect rect;
	public delegate void OnClickEvent();
	public event control_help.OnClickEvent button_k;

	public control_help () {
		help_dailog=(Texture2D )Resources.Load("Dialogs/help", typeof(Texture2D) );			
		button_helpok =(GUISkin) Resources.Load("GUISkins/Game Play/button_help_ok",typeof(GUISkin) );
		// Centres the dialog on screen, with its size run through Utils.getX and getY.
		rect = new Rect(Screen.width/2 - Utils.getX(help_dailog.width)/2, Screen.height/2 - Utils.getY(help_dailog.height)/2, Utils.getX(help_dailog.width), Utils.getY(help_dailog.height));
	}

	public void showed () {
		isshow = true;
	}
	
	public void notshow () {
		isshow = false;
	}
		
	
	public void OnGUI () {
		if (isshow == true)	{
			GUI.depth = 1;
			GUI.DrawTexture(rect, help_dailog);
			
			GUI.skin = button_helpok;
			if(GUI.Button(new Rect(Utils.getX(450),Utils.getY(305),Utils.getX(button_helpok.button.active.background.width),Utils.getY(button_helpok.button.active.background.height)), string.Empty ))
			{
				// A handler must be subscribed before the dialog is shown, because raising an
				// event that has no subscribers throws.
				button_k();
			}
		}
	}
}
