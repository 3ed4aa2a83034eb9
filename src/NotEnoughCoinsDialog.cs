/*
 * Shows a not-enough-coins notice over a full-screen backdrop with one centered OK button that
 * closes it. It raises no events, so outside code can learn of the dismissal only by reading
 * isShown.
 */
using UnityEngine;
using oldUtil;
public class NotEnoughCoinsDialog
{
	//GUISkins--------------
	GUISkin button_ok;
	
	//Textures--------------
	Texture2D dialog;
	Texture2D bg_transparent;

	//Other-------------
	public bool isShown = false;
	 
	Rect rect;
	
	public NotEnoughCoinsDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Coins", typeof(Texture2D));
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
		button_ok = (GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));

		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}
	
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

			//Ok button-----------------------
			GUI.skin = button_ok;
			// The button is centered horizontally from the scaled skin width and placed lower than
			// the cash dialog's button, at y 305.
			if ( GUI.Button( new Rect(
				Screen.width / 2 - Utils.getX(button_ok.button.active.background.width) / 2,
				Utils.getY(305f), 
				Utils.getX(button_ok.button.active.background.width), 
				Utils.getY(button_ok.button.active.background.height)), 
				"")
			)
			{
				// Clearing isShown is the whole dismissal; drawing stops from the next GUI pass.
				Hide();
			}
		}
	}
}
