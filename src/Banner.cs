/*
 * Whenever this object is enabled after plugin setup, and unless ads were removed, shows or hides
 * the banner.
 */
using UnityEngine;

public class Banner : MonoBehaviour 
{
	public bool isBanner;

	void OnEnable() 
	{
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
		{
			if (isBanner)
				ConsoliAds.Instance.ShowBanner (0);
			else
				ConsoliAds.Instance.HideBanner ();
		}
	}
}
