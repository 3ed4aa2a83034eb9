/*
 * Shows an unlock-car confirmation over a full-screen backdrop with yes and no buttons that raise
 * UnlockCar_Yes_OnClick and UnlockCar_No_OnClick. It loads the same yes and no skins as the
 * restart confirmation but places them the other way round. Show and Hide only set isShown, and no
 * click hides the dialog, so the handlers must call Hide.
 */
using UnityEngine;
using oldUtil;
public class UnlockCarDialog
{
	public delegate void OnClickEvent();

	//GUISkins--------------
	GUISkin button_yes;
	GUISkin button_no;

	//Textures--------------
	Texture2D dialog;
	Texture2D bg_transparent;

	//Other-------------
	public bool isShown = false;

	Rect rect;
	
	public UnlockCarDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Unlock", typeof(Texture2D));

		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));
		
		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));

	}

	public event OnClickEvent UnlockCar_Yes_OnClick;
	public event OnClickEvent UnlockCar_No_OnClick;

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
			// The backdrop is drawn first across the full screen, so the dialog and its buttons
			// render over it.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),bg_transparent);
			GUI.DrawTexture(rect,dialog);
			
			//yes button-----------------------
			GUI.skin = button_yes;
			// Yes is on the right at x 450 and no on the left at 240, both at y 270.
			if ( GUI.Button( new Rect(
				Utils.getX(450f),
				Utils.getY(270f), 
				Utils.getX(button_yes.button.active.background.width), 
				Utils.getY(button_yes.button.active.background.height)), 
				"")
			)
			{
				UnlockCar_Yes_OnClick();
			}
			//no button-----------------------
			GUI.skin = button_no;
			if ( GUI.Button( new Rect(
				Utils.getX(240f),
				Utils.getY(270f), 
				Utils.getX(button_no.button.active.background.width), 
				Utils.getY(button_no.button.active.background.height)), 
				"")
			)
			{
				UnlockCar_No_OnClick();
			}
		}
	}
}
