/*
 * Draws a centered pause image with main menu, restart and resume buttons in one row and reports
 * each click through its own event. Show and Hide only set isShown. No button hides the dialog, so
 * a handler that resumes or leaves must call Hide. OnGUI must be called from the owner's GUI pass
 * on every frame the dialog should appear, since Unity does not call it on this non-MonoBehaviour
 * class.
 */
using UnityEngine;
using oldUtil;
public class GamePauseDialog
{
	public delegate void OnClickEvent();

	//GUISkins--------------
	GUISkin button_restart;
	GUISkin button_mainmenu;
	GUISkin button_resume;

	//Textures--------------
	Texture2D dialog;

	//Other-------------
	public bool isShown = false;
	 
	Rect rect;
	
	public GamePauseDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Pause", typeof(Texture2D));

		button_restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
		button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		button_resume = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Resume", typeof(GUISkin));
		
		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}

	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Resume_OnClick;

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
		if(isShown)
		{
			// No full-screen backdrop is drawn, so the scene behind stays visible around the
			// image.
			GUI.DrawTexture(rect,dialog);

			// Main Menu Button-----------------------
			GUI.skin = button_mainmenu;
			// The buttons sit at x 205, 335 and 470 on a shared y of 240, each sized from its
			// skin's active background.
			if ( GUI.Button( new Rect(
				Utils.getX(205f),
				Utils.getY(240f), 
				Utils.getX(button_mainmenu.button.active.background.width), 
				Utils.getY(button_mainmenu.button.active.background.height)), 
				"")
			)
			{
				Button_MainMenu_OnClick();
			}

			//Restart Button-----------------------
			GUI.skin = button_restart;
			if ( GUI.Button( new Rect(
				Utils.getX(335f),
				Utils.getY(240f), 
				Utils.getX(button_restart.button.active.background.width), 
				Utils.getY(button_restart.button.active.background.height)), 
				"")
			)
			{
				Button_Restart_OnClick();
			}

			//Resume Button-----------------------
			GUI.skin = button_resume;
			if ( GUI.Button( new Rect(
				Utils.getX(470f),
				Utils.getY(240f), 
				Utils.getX(button_resume.button.active.background.width), 
				Utils.getY(button_resume.button.active.background.height)), 
				"")
			)
			{
				Button_Resume_OnClick();
			}
		}
	}
}
