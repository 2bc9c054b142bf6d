// Stand-in for the Google Play Games leaderboard and the interstitial-ad service, which receive
// pauseMenu's messages on GlobalControl and are not rebuilt: it says it was asked, sends no score
// anywhere and shows no ad.
using UnityEngine;

public class PlayServicesStandIn : MonoBehaviour
{
	public virtual void GPScoreGuncelle()
	{
		print("GPScoreGuncelle: stand-in, no score sent");
	}

	public virtual void reklamKontrolEtGoster()
	{
		print("reklamKontrolEtGoster: stand-in, no ad shown");
	}
}
