/*
 * Shows a rate-us prompt over a full-screen backdrop with sure and not-now buttons, each raising
 * its own event. Show and Hide only set isShown. Neither button hides the dialog, so the handlers
 * must call Hide, or the prompt stays up and keeps taking clicks.
 */
using UnityEngine;
using oldUtil;
public class RateUsDialog
{
	public delegate void OnClickEvent();

	//GUISkins--------------
	GUISkin button_sure;
	GUISkin button_notNow;

	//Textures--------------
	Texture2D dialog;
	Texture2D bg_transparent;

	//Other-------------
	public bool isShown = false;
	 
	Rect rect;
	
	public RateUsDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Rateus", typeof(Texture2D));

		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

		button_sure = (GUISkin)Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
		button_notNow = (GUISkin)Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));

		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}

	public event OnClickEvent RateUs_Button_Sure_OnClick;
	/// <summary>
	/// Raised by the not-now button.
	/// </summary>
	public event OnClickEvent RateUs_Button_Later_OnClick;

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
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),bg_transparent);
			GUI.DrawTexture(rect,dialog);
			
			//Sure button-----------------------
			GUI.skin = button_sure;
			// Sure sits on the left at x 230 and not now on the right at 420, both at y 270 and
			// each sized from its skin's active background.
			if ( GUI.Button( new Rect(
				Utils.getX(230f),
				Utils.getY(270f), 
				Utils.getX(button_sure.button.active.background.width), 
				Utils.getY(button_sure.button.active.background.height)), 
				"")
			)
			{
				RateUs_Button_Sure_OnClick();
			}

			//NotNow button-----------------------
			GUI.skin = button_notNow;
			if ( GUI.Button( new Rect(
				Utils.getX(420f),
				Utils.getY(270f), 
				Utils.getX(button_notNow.button.active.background.width), 
				Utils.getY(button_notNow.button.active.background.height)), 
				"")
			)
			{
				RateUs_Button_Later_OnClick();
			}
		}
	}
}
