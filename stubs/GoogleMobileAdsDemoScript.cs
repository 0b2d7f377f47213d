// Stand-in for GoogleMobileAdsDemoScript, an outside ad service: it shows no ad, and only prints that
// an interstitial was asked for.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowIntersitialNow ()
	{
		System.Console.WriteLine ("Interstitial asked for (no ad shown)");
	}
}
