using UnityEngine;

/// <summary>
/// The first scene's object that Banner waits for.
/// </summary>
public class PluginsInitialization : MonoBehaviour {
	public static bool isPluginInitialized;
	// Ad removal is bought in the store, and nothing here sells it.
	public static bool isRemoveAds;

	void Start () {
		isPluginInitialized = true;
	}
}
