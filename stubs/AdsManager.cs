// Stand-in for the ads service: no ad network runs here, so no ad and no rewarded video is ever shown.
using UnityEngine;

public enum Location { MissionEnd }

/// <summary>
/// Made once at start and kept across scenes. The reward callbacks are the ad network's to call, so nothing here calls them.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public enum Market { GOOGLE_PLAY, OTHER }

	public static AdsManager Instance;
	public Market market;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowAds(Location location) => Debug.Log("Ads: no ad shown at " + location);

	public bool ShowAdsReward()
	{
		Debug.Log("Ads: no rewarded video");
		return false;
	}

	public void ShowMoreGames() => Debug.Log("Ads: more games");
}
