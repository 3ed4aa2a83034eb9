/*
 * Runs a raycast-driven main menu. Start resets the time scale, shows ads, sets up a native exit
 * dialog on Android and may open the rate-us dialog. Update shows that exit dialog when Escape is
 * pressed on Android. On a click that hits a collider, it plays the click sound and acts on the
 * button that was hit. While the rate-us dialog is open, isDisable blocks Play, Feedback and More
 * Apps. Yes and No close the dialog and clear the flag, and Yes also opens the rating page and
 * stores 3 under "rateus".
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using UnityEngine.UI;



public class MainMenuScene : MonoBehaviour {
	 public GameObject backGroundImage;
	 public GameObject PlayButton;
	 public GameObject FeedBack;
	 public GameObject MoreApps;
	 private RaycastHit hit;
	 public AudioClip Click;
	 AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	public GameObject rateUsDialoge ;
	public GameObject yes ;
	public GameObject No;
	private bool isDisable;
	


	void Start () {
		Time.timeScale = 1f;
		
		  ConsoliAds.Instance.ShowBanner(0);
		  ConsoliAds.Instance.ShowInterstitial(0);
		
		isDisable = false;
		if (Application.platform == RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		ShowDailoge();
	}
	
	 void ShowDailoge()
	{
		
		// Only a stored "rateus" of exactly 2 passes this test, and the value is then reset to 0.
		// Any other value, including 3 after Yes, leaves the dialog closed.
		if(PlayerPrefs.GetInt("rateus")> 1 &&PlayerPrefs.GetInt("rateus")< 3)
		{
			
			rateUsDialoge.SetActive(true);
			PlayerPrefs.SetInt("rateus",0);
			isDisable = true;
		}
		else
		if(PlayerPrefs.GetInt("rateus") == 2)
			PlayerPrefs.SetInt("rateus",0);
		
		
	}
	
	void OnApplicationQuit()
    {
    }
	
	void LikeUS()
	{
	}
	
		void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)&&Application.platform == RuntimePlatform.Android){
			ConsoliAds.Instance.ShowInterstitial(1);
			
			// exitClassObject is created in Start only on Android, which matches the platform
			// check above.
			exitClassObject.Call("ShowExitDialog");
		}
		
		
		Ray ray = transform.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(ray, out hit))
		{
		if(Input.GetMouseButtonDown(0))
		{
			if(hit.collider.gameObject == PlayButton &&!isDisable)
				 {
					 
				
				GetComponent<AudioSource>().PlayOneShot(Click); 
				Application.LoadLevel(1);
			}
			
			if(hit.collider.gameObject == FeedBack &&!isDisable)
			{
				GetComponent<AudioSource>().PlayOneShot(Click); 
				Application .OpenURL(ConsoliAds.Instance.RateUsURL());
			}
			
			if(hit.collider.gameObject == MoreApps &&!isDisable)
			{
			GetComponent<AudioSource>().PlayOneShot(Click); 
				Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
			}
			
			
			if(hit.collider.gameObject == yes)
			{
				Application .OpenURL(ConsoliAds.Instance.RateUsURL());
				rateUsDialoge.SetActive(false);
				 GetComponent<AudioSource>().PlayOneShot(Click);
				PlayerPrefs.SetInt("rateus",3);
				 isDisable = false;
			}
			if(hit.collider.gameObject == No)
			{
				rateUsDialoge.SetActive(false);
				GetComponent<AudioSource>().PlayOneShot(Click);
				isDisable = false;
			}
			
		}
		
		}		
}
}
