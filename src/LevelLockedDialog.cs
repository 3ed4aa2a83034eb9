/*
 * Shows a locked-level notice over a full-screen backdrop with a single OK button that closes it.
 * The click hides the dialog and then raises sound_click, the only event, so callers learn of the
 * dismissal through that event.
 */
using UnityEngine;
using oldUtil;
public class LevelLockedDialog
{
	//GUISkins--------------
	GUISkin button_sure;

	//Textures--------------
	Texture2D dialog;
	Texture2D bg_transparent;

	//Other-------------
	public bool isShown = false;
	Rect rect;
	
	public LevelLockedDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Level_Locked", typeof(Texture2D));

		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
	
		button_sure = (GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));

		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}

	public event System.Action sound_click;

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
			// The backdrop is stretched across the whole screen first, so the dialog image draws
			// over it.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),bg_transparent);
			GUI.DrawTexture(rect,dialog);
			
			//sure button-----------------------
			GUI.skin = button_sure;
			if ( GUI.Button( new Rect(Utils.getX(350f), Utils.getY(280f), Utils.getX(button_sure.button.active.background.width), Utils.getY(button_sure.button.active.background.height)), "") )
			{
                // Hiding stops drawing from the next GUI pass; the rest of this pass still runs.
                Hide();
                Debug.Log("HIDE");
                sound_click.Invoke();
			}
		}
	}
}
