/*
 * Shows a modal exit prompt drawn with IMGUI. The constructor loads the dialog texture and the yes
 * and no button skins and centres the dialog rect, and Show and Hide toggle isShown. The class is
 * not a MonoBehaviour, so its OnGUI runs only when an owner calls it. It then draws the dialog and
 * raises the matching event on a click.
 */
using UnityEngine;

public class ConfirmationExitDialog {
	
	public delegate void OnClickEvent();
	public event OnClickEvent Exit_Button_Yes_OnClick;
	public event OnClickEvent Exit_Button_No_OnClick;
	
	
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
	
	public bool isShown;
	
	Rect rect;
	
	public ConfirmationExitDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Exit",typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No",typeof(GUISkin));
		rect = new Rect(Screen.width / 2 - oldUtil.Utils.getX(dialog.width) / 2, Screen.height/2 - oldUtil.Utils.getY(dialog.height)/2,oldUtil.Utils.getX(dialog.width),oldUtil.Utils.getY(dialog.height));
		
	}
	public void Show()
	{
		isShown = true;
	}
	
	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI(){
		// Depth 1 draws this dialog behind GUI drawn with a lower depth.
		GUI.depth = 1;
		if(isShown)
		{
			GUI.DrawTexture(rect,dialog);
			GUI.skin = button_yes;
			// The buttons use fixed scaled screen positions rather than positions relative to the
			// dialog rect, and both take the Yes skin's size.
			if (GUI.Button(new Rect(oldUtil.Utils.getX(240),oldUtil.Utils.getY(270),oldUtil.Utils.getX(button_yes.button.active.background.width),oldUtil.Utils.getY(button_yes.button.active.background.height)),string.Empty))
			{
				// The event is invoked directly, so a handler must be attached before the dialog
				// is shown.
				Exit_Button_Yes_OnClick();
			}
			
			GUI.skin = button_no;
			if (GUI.Button(new Rect(oldUtil.Utils.getX(430),oldUtil.Utils.getY(270),oldUtil.Utils.getX(button_yes.button.active.background.width),oldUtil.Utils.getY(button_yes.button.active.background.height)),string.Empty))
			{
				Exit_Button_No_OnClick();
			}
		}
	}
}
