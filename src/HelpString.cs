/*
 * Types the current level's objective into myFont one character at a time, playing a typewriter
 * sound for each character. The help object is hidden after 7 seconds.
 */
using UnityEngine;
using System.Collections;

public class HelpString : MonoBehaviour {

	string[] objectives ;
	 public TextMesh myFont;
	string LevelObjective;
	int counter;
	AudioClip characterSound;
	
	GameObject helpText;

	void Start () {

		// An AudioSource is added here so that the GetComponent call in Displaycharacter finds one
		// on this object.
		transform.gameObject.AddComponent<AudioSource>();	
		characterSound = Resources.Load("Sounds/typewriter") as AudioClip;
		
		helpText = GameObject.Find ("help");
		// The help object is hidden after 7 seconds whether or not the typing has finished. A
		// 50-character objective needs 5 seconds at 0.1 seconds per character.
		Invoke ("endText", 7);

		objectives = new string[]{"Truck is full drive it to supply milk \nand park it.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk.","Truck is full, park the truck \nand supply milk."};

		// The objective is chosen by scene index minus 2, so scene 2 reads objectives[0]. The
		// 20-entry array covers scene indexes 2 to 21.
		LevelObjective = objectives[Application.loadedLevel-2];

		StartCoroutine(Displaycharacter());
	}

	 
	// Update is called once per frame
	void Update () 
	{
	}
		
		
	/// <summary>
	/// Each run waits 0.1 seconds, appends one character, then starts a fresh copy of itself. The
	/// chain stops once counter reaches the text length.
	/// </summary>
	IEnumerator  Displaycharacter() 
	{	    
		yield return new WaitForSeconds(0.10f);
		if(counter < LevelObjective.Length)
		{
			myFont.text = myFont.text + LevelObjective[counter];
			counter++;
			GetComponent<AudioSource>().PlayOneShot(characterSound);
			StartCoroutine(Displaycharacter());

		}
	}

	void endText()
	{
				helpText.SetActive (false);
						
				
	}
}
