/*
 * Sets up Google Play Games when the scene starts, activates it as the Social platform and signs
 * the player in, logging the result. ShowLeaderboard opens the leaderboard screen, and enviarScore
 * reports a score of 20 to the same leaderboard id.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class playconnect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		// Activate comes after InitializeInstance, so calls through Social, such as ReportScore,
		// go to Play Games.
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		conect();
	}
	void conect(){


		PlayGamesPlatform.Instance.Authenticate(succes => {
			if(succes){
				Debug.Log("logueado.............................................");
			}else{
				Debug.Log("unlogged.............................................shit");
			}
		});


	}

	public void ShowLeaderboard(){

		PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
	}

	public void enviarScore(){
		Social.ReportScore(20,"LEADERBOARD_ID_PLACEHOLDER",success => {

		});
	}
}
