using UnityEngine;

/*
*  public links
*  will keep all the game links
*
*
*   android_app_link -> app on play store
*   android_more_games -> game store link 
*
* 	amazon_app_link -> app on amazon app store
* 	amazon_more_games -> more games on amazon appstore
* */
public class links : MonoBehaviour {

	public enum game_for
	{
	  android,
	  amazon
	};

	public game_for plate_form = game_for.android;


	// android links
	private string android_app_link = "https://play.google.com/store/apps/details?id=com.example.app";
	private string android_more_games = "https://play.google.com/store/apps/dev?id=0000000000000000000";

	// amazon links
	private string amazon_app_link = "amzn://apps/android?p=com.example.app";
	private string amazon_more_games = "amzn://apps/android?p=com.example.app&showAll=1";

	/// <summary>
	/// These are static, so every scene shares them. They stay empty until an instance wakes, and
	/// the last instance to run wins.
	/// </summary>
	public static string rate_us_link = string.Empty, more_games_link = string.Empty;

	void Awake () {
		// Filling the links in Awake makes them ready before any other script's Start reads them.
		if (plate_form == game_for.android) {
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		} else {
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}// else
	}

	// Use this for initialization
	void Start () {
		if (plate_form == game_for.android) {
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		} else {
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}// else
	} // start function
}
