/*
 * Shrinks every emitter a little on each DecreaseParticles call. Once the second emitter's maximum
 * size reaches zero, it sends GameOverMessage(2) once to the object tagged Uicamera and hides the
 * water objects.
 */
using UnityEngine;

public class ParticleSettings : MonoBehaviour {

	public ParticleEmitter[] Pe;
	public GameObject water;
	public GameObject waterBtn;

	bool fireFinished;

	// Use this for initialization
	void Start () {
		fireFinished = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	if(Pe[1].maxSize<=0 && fireFinished){
			Debug.Log("fire finished");
			fireFinished  =false;
			GameObject.FindGameObjectWithTag("Uicamera").SendMessage("GameOverMessage",2);
			water.SetActive(false);
			waterBtn.SetActive(false);
	}
	}

	public void DecreaseParticles()
	{
		foreach(ParticleEmitter p in Pe)
		{
			p.maxSize-=0.009f;
			p.minSize-=0.009f;
		}
	}
}
