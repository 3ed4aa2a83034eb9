/*
 * Runs the level-selection screen. Start seeds the saved unlocked count to 1 when it is absent or
 * zero, reads it back, and shows a lock for every slot at or above that count. Update maps each
 * click's raycast hit to a level picture or to the back button. Picking an unlocked level saves
 * its one-based number under "level" and loads a scene, while the back button waits half a second
 * before loading scene 0.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionSceneScript : MonoBehaviour {
	public AudioClip sound_touch;
	private RaycastHit hit;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	private int unlockedLevels;
	private int selectedLevel;
	private bool IsShowLevelLockDialogue;
	private int totalLevels = 10;

	// Use this for initialization
	void Start () {
		ConsoliAds.Instance.ShowInterstitial(2);
		if(PlayerPrefs.GetInt("levels", 0) == 0)
		{
			PlayerPrefs.SetInt("levels", 1);
		}
		unlockedLevels = PlayerPrefs.GetInt("levels");
		Debug.Log(unlockedLevels);
		LevelLockDisplay(unlockedLevels);
	}

	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{
			for(int i = 0; i < LevelPictures.Length; i++)
			{
				if(hit.collider.gameObject == LevelPictures[i].gameObject && !IsShowLevelLockDialogue)
				{
					CheckLevelLocked(i);
				}
			}
			if(hit.collider.gameObject == Backbutton)
			{
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				StartCoroutine(WaitForLevel());
			}
		}
	}

	public void sound_click()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}

	public void CheckLevelLocked(int levelIndex)
	{
		Debug.Log(unlockedLevels);
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		// Level pictures are zero-based. A level index is playable when it is below the unlocked
		// count, so with 3 unlocked, indices 0 to 2 load.
		if(levelIndex < unlockedLevels)
		{
			PlayerPrefs.SetInt("level", levelIndex + 1);
			PlayerPrefs.Save();
			loading.SetActive(true);
			// The scene index is the picture index plus 2, so picture 0 loads scene 2 while
			// "level" holds 1.
			Application.LoadLevel(levelIndex + 2);
		}
		else
		{
			Debug.Log(levelIndex);
		}
	}

	public void LevelLockDisplay(int unlockedCount)
	{
		// Locks start at the unlocked count, so with 3 unlocked, Locks[3] onward are shown.
		for(int i = unlockedCount; i < Locks.Length; i++)
		{
			Locks[i].SetActive(true);
		}
	}

	IEnumerator WaitForLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(0);
	}
}
