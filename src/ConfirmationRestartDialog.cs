/*
 * Draws a centered restart-confirmation image with yes and no buttons and reports clicks through
 * two events. Show and Hide only flip isShown. The owner must call OnGUI from its own GUI pass,
 * because this class is not a MonoBehaviour. Neither button hides the dialog, so a handler must
 * call Hide itself.
 */
using UnityEngine;
using oldUtil;
public class ConfirmationRestartDialog
{
	public delegate void OnClickEvent();

	//GUISkins--------------
	GUISkin button_yes;
	GUISkin button_no;

	//Textures--------------
	Texture2D dialog;

	//Other-------------
	public bool isShown = false;
	 
	Rect rect;
	
	public ConfirmationRestartDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Restart", typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));

		// Centers the scaled image: with Screen.width 1280 and a scaled width of 600, x is 640 -
		// 300 = 340.
		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}

	public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;

	public void Show()
	{
		isShown = true;
	}

	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{
		// Depth is set before the isShown check, so it applies even on passes where nothing is
		// drawn.
		GUI.depth = 1;
		if(isShown)
		{	
			GUI.DrawTexture(rect,dialog);
			
			//yes button-----------------------
			GUI.skin = button_yes;
			if ( GUI.Button( new Rect(
				Utils.getX(245f),
				Utils.getY(270f), 
				Utils.getX(button_yes.button.active.background.width), 
				Utils.getY(button_yes.button.active.background.height)), 
				"")
			)
			{
				Restart_Button_Yes_OnClick();
			}
			//no button-----------------------
			GUI.skin = button_no;
			if ( GUI.Button( new Rect(
				Utils.getX(430f),
				Utils.getY(270f), 
				Utils.getX(button_yes.button.active.background.width), 
				Utils.getY(button_yes.button.active.background.height)), 
				"")
			)
			{
				Restart_Button_No_OnClick();
			}
		}
	}
}
