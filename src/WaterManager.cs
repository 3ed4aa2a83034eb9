/*
 * Each particle hit on a Fire-tagged object calls DecreaseParticles on that object's
 * ParticleSettings.
 */
using UnityEngine;

public class WaterManager : MonoBehaviour {
    private void OnParticleCollision(GameObject other)        //Colliding with fire
    {
        if (other.GetComponent<Collider>().gameObject.tag == "Fire")
		{
			other.gameObject.GetComponent<ParticleSettings>().DecreaseParticles();
        }
    }
}
