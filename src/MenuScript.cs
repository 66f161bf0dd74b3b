/*
 * Runs the main menu. Awake fades the screen in, shows the saved best score and creates the
 * Android share bridge; Start then fits the camera, shows the matching sound button and activates
 * Google Play Games sign-in. Each frame, Update checks every new touch against the buttons in a
 * fixed order, so one touch triggers at most one button. Tapping play sets fadingOut, and after
 * that Update returns early until the fade loads Scene1.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using BugSenseMiniJSON;
using AssemblyCSharp;

public class MenuScript : MonoBehaviour
{
	private AndroidJavaObject socialShareBridge;
	private GUISkin skin;

	public GUITexture leaderboardButton;
	public GUITexture playButton;
	public GUITexture shareButton;
	public GUITexture achievementsButton;
	public GUITexture emailButton;
	public GUITexture rateButton;
 	public GUIText bestScoreText;
	
	public GUITexture soundOnButton;
	public GUITexture soundOffButton;
	public Diffusion diffusion;
	
	private bool fadingOut;
	private bool pendingLeaderboard;
	private bool pendingAchievements;

	private static bool firstBoot = true;

	void Start()
	{
		// Fits the orthographic size so the 5-wide design area stays visible. For a 9:16 screen
		// the ratio is 0.5625 and the delta is -0.0625, giving 5 + 0.625 = 5.625; for 3:4 the
		// delta is 0.125, giving about 5 - 0.385 = 4.615.
		var desiredRatio = 5.0f / 8.0f;
		var currentRatio = (float)Screen.width / (float)Screen.height;
		
		var currentDeltaRatio = currentRatio - desiredRatio;
		if(currentDeltaRatio > 0)
		{
			Camera.main.orthographicSize = 5 - currentDeltaRatio / 0.325f;
		}
	
		else
		{
			Camera.main.orthographicSize = 5 - currentDeltaRatio / 0.1f;
		}
		
		// Only one sound button shows at a time: with sound on, the off button stays visible, and
		// tapping it turns sound off.
		if( SoundsHelper.Instance.GetSoundEnabled() )
		{
			soundOnButton.enabled = false;
		}
		
		else
		{
			soundOffButton.enabled = false;
		}

		// Activate routes Social through Google Play Games, so the Authenticate and UI calls below
		// go through it; the startup sign-in result is ignored.
		PlayGamesPlatform.DebugLogEnabled = true;
	    PlayGamesPlatform.Activate();
		
		if(!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate(success => {
			});
		}
		
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
		
		// Needed to display the GameCenter/Achievements popup after getting an achievement on iOS.  This API function seems to be
		// the bare minimum required.
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);

		UniRate.Instance.LogMainMenu(true);
	}
	
	void Awake()
	{
		ScreenFade.FadeDown(1, 0);
		bestScoreText.text = PlayerPrefs.GetInt("High Score 2", 0).ToString();
		Application.targetFrameRate = 60;
		// This bridge is used to show the Share UI.
		socialShareBridge = new AndroidJavaObject("com.cjm.socialshare.Bridge");
	}

	// Update is called once per frame
	void Update ()
	{
		if(firstBoot)
		{
			firstBoot = false;
		}
		
		if(fadingOut)
		{
			return;
		}
		
		if(Input.touches.Length > 0)
		{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
				{
					if( playButton.HitTest(touch.position) )
					{
						// Setting fadingOut before the fade makes later frames skip input, so the
						// scene load is requested once.
						fadingOut = true;
						ScreenFade.FadeUp(0.5f, 0,() => {Application.LoadLevel("Scene1");});
					}
					
					else if(soundOffButton.enabled && soundOffButton.HitTest(touch.position) )
					{
						soundOffButton.enabled = false;
						soundOnButton.enabled = true;
						SoundsHelper.Instance.SetSoundEnabled(false);
					}
				
					else if(soundOnButton.enabled && soundOnButton.HitTest(touch.position) )
					{
						soundOnButton.enabled = false;
						soundOffButton.enabled = true;
						SoundsHelper.Instance.SetSoundEnabled(true);
					}
			
					else if( leaderboardButton.HitTest(touch.position) )
					{
						if (Social.localUser.authenticated)
						{
							Social.ShowLeaderboardUI();
						}
						else
						{
							// The flag records the request; the callback clears it on its first
							// run and opens the leaderboard only if sign-in succeeded.
							pendingLeaderboard = true;
							Social.localUser.Authenticate(success => {
								if (pendingLeaderboard)
								{
									pendingLeaderboard = false;
									if(success)
									{
										Social.ShowLeaderboardUI();
									}
								}
							});
						}
					}
				
					else if( shareButton.HitTest(touch.position) )
					{
						string scoreText = string.Format(
                  		  "Hey! Check out Soccer Dribbler: Bet you can't out-dribble my highscore of {0}! " +
                		  "@ExampleGameStudio example-studio.example/apps/SoccerDribbler",
                  		  PlayerPrefs.GetInt("High Score 2", 0).ToString());
						socialShareBridge.Call("Share", DribblerConstants.ShareSubject, scoreText, "Share using..." );
					}
					
					else if( achievementsButton.HitTest(touch.position) )
					{
						if (Social.localUser.authenticated)
						{
							Social.ShowAchievementsUI();
						}
						else
						{
							// Same pending-flag pattern as the leaderboard, with its own flag.
							pendingAchievements = true;
							Social.localUser.Authenticate(success => {
								if (pendingAchievements)
								{
									pendingAchievements = false;
									if (success)
									{
										Social.ShowAchievementsUI();
									}
								}
							});
						}
					}
						
					else if ( emailButton.HitTest(touch.position) )
					{
						string emailUrl = "info@example-studio.example";
						// The subject embeds the bundle version; subject and body are both escaped
						// before the mailto URI is built.
						string subjectUrl = MyEscapeURL(string.Format(DribblerConstants.FeedbackEmailTitle, CurrentBundleVersion.version));
						string bodyUrl = MyEscapeURL(string.Empty);
						Application.OpenURL("mailto:" + emailUrl + "?subject=" + subjectUrl + "&body=" + bodyUrl);
					}
					
					else if ( rateButton.HitTest(touch.position) )
					{
						UniRate.Instance.ShowPrompt();
					}
				}
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape (the back key) quits only on Android, Windows Phone 8 and Windows player
			// builds.
			if(	Application.platform == RuntimePlatform.Android ||
				Application.platform == RuntimePlatform.WP8Player ||
				Application.platform == RuntimePlatform.WindowsPlayer )
			{
				Application.Quit();
				return;
			}
		}

	}

	private string MyEscapeURL(string url)
	{
	    return WWW.EscapeURL(url).Replace("+","%20");
	}
}
