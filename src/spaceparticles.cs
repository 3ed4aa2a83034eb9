/*
 * Lets an on-screen toggle switch the attached particle system between local and world simulation
 * space, starting from the space it had at load.
 */
using UnityEngine;

public class spaceparticles : MonoBehaviour {
    public ParticleSystem myparticles;
    public bool uselocal;

    // Use this for initialization
    void Start () {
        myparticles = GetComponent<ParticleSystem>();
        uselocal = myparticles.simulationSpace == ParticleSystemSimulationSpace.Local;
    }
	
	// Update is called once per frame
	void Update () {
        // Applied every frame, so the toggle takes effect at once.
        myparticles.simulationSpace = uselocal ? ParticleSystemSimulationSpace.Local : ParticleSystemSimulationSpace.World;
	}

    void OnGUI()
    {
        uselocal = GUI.Toggle(new Rect(10f, 60f, 200f, 30f), uselocal, "Uselocal Space");
    }
}
