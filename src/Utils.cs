/*
 * Static counters shared by every scene: launch count, an interstitial flag and a promo index.
 */
using UnityEngine;
using System.Collections;

public class Utils : MonoBehaviour {

	public static ArrayList appNamePromoList = new ArrayList();
	public static ArrayList appUrlPromoList = new ArrayList();

	private static int startApp = 0;
	private static int startAppForIntersticial = 0;
	private static int indexPromoApp = 0;
	private static bool isShowIntersticial = false;

	public static void SetShowIntersticial() {
		isShowIntersticial = true;
	}
	public static bool GetShowIntersticial() {
		return isShowIntersticial;
	}

	/// <summary>
	/// Every fifth call sets the flag and resets its counter. Calls 1 to 4 give false, call 5 gives
	/// true and call 6 gives false again.
	/// </summary>
	public static void StartApp() {
		startApp++;
		startAppForIntersticial++;

		if (startAppForIntersticial == 5) {
			isShowIntersticial = true;
			startAppForIntersticial = 0;
		} else {
			isShowIntersticial = false;
		}
	}

	/// <summary>
	/// Resets only the launch count; the interstitial counter keeps its progress.
	/// </summary>
	public static void CloseApp ()
	{
		startApp = 0;
	}

	public static int GetStartAppCount ()
	{
		return startApp;
	}

	public static void ShowPromoAppIndex() {
		indexPromoApp++;
	}

	public static int GetPromoAppIndex() {
		return indexPromoApp;
	}

	public static void RestartPromoAppIndex() {
		indexPromoApp = 0;
	}

	// Use this for initialization
	void Start () {
	}}
