/*
 * Shows a not-enough-cash notice over a full-screen backdrop with one centered OK button that
 * closes the dialog and raises NoCash_Button_Ok_OnClick. Callers only need to call Show, because
 * the dismissal is handled here.
 */
using UnityEngine;
using oldUtil;
public class NotEnoughCashDialog
{
	public delegate void OnClickEvent();
	
	//GUISkins--------------
	GUISkin button_sure;
	
	//Textures--------------
	Texture2D dialog;
	Texture2D bg_transparent;
	
	//Other-------------
	public bool isShown = false;
	 
	Rect rect;
	
	public NotEnoughCashDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Cash", typeof(Texture2D));

		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

		button_sure = (GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));

		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}
	
	public event OnClickEvent NoCash_Button_Ok_OnClick;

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

			//sure button-----------------------
			GUI.skin = button_sure;
			// Centers the button: a Screen.width of 1280 with a scaled width of 200 gives x = 640
			// - 100 = 540.
			if ( GUI.Button( new Rect(
				Screen.width / 2 - Utils.getX(button_sure.button.active.background.width) / 2,
				Utils.getY(260f), 
				Utils.getX(button_sure.button.active.background.width), 
				Utils.getY(button_sure.button.active.background.height)), 
				"")
			)
			{
				// Hiding before the event means that a handler which calls Show leaves the dialog
				// visible for the next pass.
				Hide();
				NoCash_Button_Ok_OnClick();
			}
		}
	}
}
