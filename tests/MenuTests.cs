using System.Linq;
using AssemblyCSharp;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void OpeningShowsBestScoreSizesCameraSignsInAndFadesIn()
	{
		var output = Start();
		// Set before loading so the menu reads it as it opens.
		PlayerPrefs.SetInt("High Score 2", 7);
		Load("Menu");
		Assert.Equal("7", Find<GUIText>("BestScore").text);
		Assert.Equal(5.625f, Camera.main.orthographicSize, 3);
		Assert.False(Find<GUITexture>("SoundOn").enabled);
		Assert.True(Find<GUITexture>("SoundOff").enabled);
		// Loading the menu alone signs in with Play Games.
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("PlayGames: signed in", output.ToString());
		Assert.Contains("GoogleAnalytics: screen Main Menu", output.ToString());
		Assert.Contains("UniRate: main menu visit 1", output.ToString());
		var fade = Find<ScreenFade>("ScreenFade");
		Assert.True(fade.alpha > 0.9f);
		Do("frames 60");
		// The fade-in ends fully clear within 60 frames.
		Assert.Equal(0, fade.alpha);
	}

	[Fact]
	public void PlayFadesOutThenLoadsTheGameOnce()
	{
		var output = Start();
		Load("Menu");
		Do("tap Play");
		Do("frames 10");
		// Taps during the fade-out are ignored: this Play and the Share do nothing.
		Do("tap Play");
		Do("tap Share");
		Do("frames 10");
		// 20 frames in, the fade is still running and the game is not loaded.
		Assert.False(Loaded("Player"));
		Do("frames 60");
		Assert.True(Loaded("Player"));
		// Crash reporting starts exactly once, so the game loaded once.
		Assert.Single(output.ToString().Split('\n'), l => l.Contains("initAndStartSession"));
		Assert.DoesNotContain("Bridge.Share", output.ToString());
	}

	[Fact]
	public void SoundButtonFlipsTheKeptSettingAndTheGameShowsTheMatchingButton()
	{
		Start();
		Load("Menu");
		Do("tap SoundOff");
		Assert.False(SoundsHelper.Instance.GetSoundEnabled());
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Find<GUITexture>("SoundOn").enabled);
		Assert.False(Find<GUITexture>("SoundOff").enabled);
		Do("tap Play");
		Do("frames 40");
		Assert.True(Find<GUITexture>("SoundOn").enabled);
		Assert.False(Find<GUITexture>("SoundOff").enabled);
	}

	[Fact]
	public void LeaderboardAndAchievementsShowWhenSignedInAndNotWhenSignInFails()
	{
		var output = Start();
		Load("Menu");
		// Reported first so the achievements screen has an entry to list.
		Social.ReportProgress("ACHIEVEMENT_ID_DRIBBLES_1", 100, success => { });
		Do("tap Leaderboard");
		Do("tap Achievements");
		Assert.Contains("PlayGames: leaderboard screen", output.ToString());
		Assert.Contains("PlayGames: achievements screen: ACHIEVEMENT_ID_DRIBBLES_1", output.ToString());

		// A new editor device: sign-in fails on opening and on each tap, three failures, and
		// neither screen opens.
		output = Start(editor: true);
		Load("Menu");
		Do("tap Leaderboard");
		Do("tap Achievements");
		Assert.Equal(3, output.ToString().Split('\n').Count(l => l.Contains("sign-in failed")));
		Assert.DoesNotContain("achievements screen", output.ToString());
		Assert.DoesNotContain("leaderboard screen", output.ToString());
	}

	[Fact]
	public void ShareSendsTheBestScoreToTheShareBridge()
	{
		var output = Start();
		PlayerPrefs.SetInt("High Score 2", 12);
		Load("Menu");
		Do("tap Share");
		// Single requires exactly one share call, with the share subject constant first.
		var share = output.ToString().Split('\n').Single(l => l.StartsWith("AndroidJava: com.cjm.socialshare.Bridge.Share(" + DribblerConstants.ShareSubject + ", "));
		Assert.Contains("my highscore of 12! ", share);
		Assert.EndsWith(", Share using...)", share.TrimEnd());
	}

	[Fact]
	public void FeedbackOpensTheMailLink()
	{
		var output = Start();
		Load("Menu");
		Do("tap Email");
		var url = output.ToString().Split('\n').Single(l => l.StartsWith("Application.OpenURL: mailto:info@example-studio.example?subject=")).TrimEnd();
		Assert.EndsWith("%201.2.2%20Android%20Feedback&body=", url);
		// Substring(21) skips Application.OpenURL with its colon and space, so the URL itself
		// holds no raw spaces.
		Assert.DoesNotContain(" ", url.Substring(21));
	}

	[Fact]
	public void RateShowsThePrompt()
	{
		var output = Start();
		Load("Menu");
		Do("tap Rate");
		Assert.Contains("UniRate: rating prompt", output.ToString());
	}

	[Fact]
	public void BackKeyQuits()
	{
		var output = Start();
		Load("Menu");
		Do("key Escape 1");
		Assert.True(Host.HasQuit);
		Assert.Contains("Application.Quit", output.ToString());
	}

	[Fact]
	public void TapOnNoButtonChangesNothing()
	{
		var output = Start();
		Load("Menu");
		var before = output.ToString();
		// Near the bottom-left corner, where no button is: output, sound setting and scene stay as
		// they were.
		Do("touch 10 1270 1");
		Do("frames 40");
		Assert.Equal(before, output.ToString());
		Assert.True(SoundsHelper.Instance.GetSoundEnabled());
		Assert.False(Loaded("Player"));
	}
}
