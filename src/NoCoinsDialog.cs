/*
 * Shows a no-coins prompt over a full-screen backdrop, with a button for more coins and a button
 * for later, and reports each click through an event. Show and Hide only flip isShown. Neither
 * button hides the dialog, so the handlers decide when to call Hide.
 */
using UnityEngine;
using oldUtil;
public class NoCoinsDialog
{
	public delegate void OnClickEvent();
	
	//GUISkins--------------
	GUISkin button_morecoins;
	GUISkin button_later;
	
	//Textures--------------
	Texture2D dialog;
	Texture2D bg_transparent;

	//Other-------------
	public bool isShown = false;
	 
	Rect rect;
	
	public NoCoinsDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_NoCoins", typeof(Texture2D));

		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

		button_morecoins = (GUISkin)Resources.Load("GUISkins/Selection Screens/Button_GetMoreCoins", typeof(GUISkin));
		button_later = (GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Later", typeof(GUISkin));

		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}
	
	public event OnClickEvent NoCoins_Button_Morecoins_OnClick;
	public event OnClickEvent NoCoins_Button_Later_OnClick;
	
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
			// Re-enables the GUI in case the caller disabled it earlier in the same pass;
			// otherwise both buttons would draw but ignore clicks. It stays enabled for any GUI
			// drawn after this method returns.
			GUI.enabled = true;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),bg_transparent);
			GUI.DrawTexture(rect,dialog);
			
			// Get More Coins Button-----------------------
			GUI.skin = button_morecoins;
			// More coins is on the right at x 440, later is on the left at 210.
			if ( GUI.Button( new Rect(
				Utils.getX(440f),
				Utils.getY(305f), 
				Utils.getX(button_morecoins.button.active.background.width), 
				Utils.getY(button_morecoins.button.active.background.height)), 
				"")
			)
			{
				NoCoins_Button_Morecoins_OnClick();
			}
			GUI.skin = button_later;
			if ( GUI.Button( new Rect(
				Utils.getX(210f),
				Utils.getY(305f), 
				Utils.getX(button_later.button.active.background.width), 
				Utils.getY(button_later.button.active.background.height)), 
				"")
			)
			{
				NoCoins_Button_Later_OnClick();
			}
		}
	}
}
