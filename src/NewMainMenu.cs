/*
 * Provides public handlers for a UI-button main menu. Start may open the rate-us dialog, and while
 * that dialog is shown, Active(false) makes the Play, Feedback and More Apps buttons
 * non-interactive. LikeUS or Dissmiss closes the dialog and re-enables the buttons.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using UnityEngine.UI;


public class NewMainMenu : MonoBehaviour
{
		
	
	 public GameObject rateUsDialoge ;
	 public GameObject Play;
	 public GameObject Feedback;
	 public GameObject moreApps;

	// Use this for initialization
	void Start ()
	{
		
		ShowDailoge();
		
	}
	
	void OnApplicationQuit()
    {
    }
		

	// Update is called once per frame
	void Update (){
		
	}

	public void  PlayButton()
	{
		
		Application.LoadLevel(1);
	}
	
	//ShowDailoge
	 void ShowDailoge()
	{
		
		// Only a stored value of exactly 2 opens the dialog, and the value is then reset to 0.
		if(PlayerPrefs.GetInt("rateus")> 1 &&PlayerPrefs.GetInt("rateus")< 3)
		{
			
			rateUsDialoge.SetActive(true);
			Active(false);
			PlayerPrefs.SetInt("rateus",0);
		}
		else if(PlayerPrefs.GetInt("rateus") == 2)
			PlayerPrefs.SetInt("rateus",0);
	}
	public void FeedBack()
	{
		AndroidJavaClass emailClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
             AndroidJavaObject emailClassObject = emailClass.CallStatic<AndroidJavaObject>("instance");
	}
	public void LikeUS()
	{
		// A stored 3 fails the open test in ShowDailoge.
		PlayerPrefs.SetInt("rateus",3);
		rateUsDialoge.SetActive(false);
		Active(true);
		
		
	}
	public void Dissmiss()
	{
		rateUsDialoge.SetActive(false);
		Active(true);
		
	}
	
	void Active(bool t)
	{
		Play.GetComponent<Button>().interactable = t;
		Feedback.GetComponent<Button>().interactable = t;
		moreApps.GetComponent<Button>().interactable = t;
		
	}
	 public void MoreApps()
	{
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
	}
	
}
