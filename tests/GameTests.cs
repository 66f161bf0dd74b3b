using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;
using static Play;

public class GameTests
{
	/// <summary>
	/// Looked up again on each use, so it reflects the scene loaded last; Find throws if no object
	/// has that name.
	/// </summary>
	static Transform Player { get { return Find<Transform>("Player"); } }
	static ScoreTrackerScript Tracker { get { return Find<ScoreTrackerScript>("Scripts"); } }

	// A defender from the pool, placed beside and above the player.
	static GameObject Defender(float x, float above, bool standing = false)
	{
		// x is a world coordinate but the height is relative to the player, so Defender(0.7f, 2)
		// stands 0.7 right of centre and 2 above the player.
		var defender = Find<SpawnScript>("Scripts").SpawnDefender(new Vector3(x, Player.position.y + above));
		if (standing)
		{
			// A zero speed leaves the defender standing still, so the player passes it at a known
			// distance.
			defender.GetComponent<MoveScript>().speed = Vector2.zero;
		}
		return defender;
	}

	static IEnumerable<GUIText> ShownTexts()
	{
		// Counts only enabled texts, so callouts already back in the pool drop out.
		return Host.Objects.Select(o => o.GetComponent<GUIText>()).Where(t => t != null && t.enabled);
	}

	[Fact]
	public void OpeningSizesCameraFadesInStartsCrashReportingFillsPoolsAndPicksTheFont()
	{
		var output = Start();
		Load("Scene1");
		Assert.Equal(5.625f, Camera.main.orthographicSize, 3);
		Assert.True(Find<ScreenFade>("ScreenFade").alpha > 0.9f);
		Assert.True(Find<GUITexture>("SoundOff").enabled);
		Assert.False(Find<GUITexture>("SoundOn").enabled);
		Assert.Contains("AndroidJava: com.bugsense.trace.BugSenseHandler.initAndStartSession(com.unity3d.player.UnityPlayer.currentActivity, YOUR_BUGSENSE_API_KEY)", output.ToString());
		// Both pools are filled by the first frame: 20 defenders and 13 scrolling texts exist
		// before any is spawned.
		Assert.Equal(20, Host.Objects.Count(o => o.GetComponent<EnemyScript>() != null));
		Assert.Equal(13, Host.Objects.Count(o => o.GetComponent<CloseCallScrollingText>() != null));
		Assert.Equal("Large1024", Find<GUIText>("Score").font.name);
		// A different screen size changes both the camera's orthographic size and the chosen font,
		// so the scene is loaded again to pick them up.
		Do("screen 600 800");
		Load("Scene1");
		Assert.Equal(4.615f, Camera.main.orthographicSize, 3);
		Assert.Equal("Medium768", Find<GUIText>("Score").font.name);
	}

	[Fact]
	public void PlayerRunsUpSteersInsideTheViewAndTheCameraFollowsUpwardsOnly()
	{
		Start();
		Load("Scene1");
		float y = Player.position.y, cameraY = Camera.main.transform.position.y;
		Do("frames 30");
		Assert.Equal(0, Player.position.x);
		// 30 frames of running carry the player about 2 units up, while x stays at 0 with no
		// input.
		Assert.InRange(Player.position.y, y + 1.9f, y + 2.1f);
		Assert.True(Camera.main.transform.position.y > cameraY);
		Do("key Left 90");
		float left = Camera.main.ViewportToWorldPoint(Vector3.zero).x;
		// 90 frames of Left push the player against the view's left edge, where it stops between
		// 0.4 and 0.45 inside.
		Assert.InRange(Player.position.x, left + 0.4f, left + 0.45f);
		Do("touch 540 640 90");
		// A held touch steers the player to the touch's world x, within 0.05.
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(540, 640)).x, Player.position.x, 0.05);
		float x = Player.position.x;
		Do("frames 10");
		// With no input the player keeps its last x instead of drifting back.
		Assert.Equal(x, Player.position.x);
		cameraY = Camera.main.transform.position.y;
		// Moving the player 8 down checks that the camera never follows downwards.
		Player.position = Player.position - new Vector3(0, 8);
		Do("frames 10");
		Assert.Equal(cameraY, Camera.main.transform.position.y);
	}

	[Fact]
	public void LowestSectionOutOfViewMovesOnTopAndFillsWithRowsOfDefenders()
	{
		Start();
		Load("Scene1");
		// Raising the camera to y 20 puts the lowest section out of view, so one frame moves
		// Pitch1 up to 50.
		Camera.main.transform.position = new Vector3(0, 20, -10);
		Do("frames 1");
		Assert.Equal(50, Find<Transform>("Pitch1").position.y);
		float edge = Camera.main.ViewportToWorldPoint(new Vector3(1, 0)).x - 0.4f;
		// Rows are keyed by height above 40 in steps of 4: a defender at y 48.5 gives (48.5 - 40)
		// / 4 = 2.1, truncated to row 2.
		var rows = Host.Objects.Where(o => o.name == "Defender(Clone)" && o.activeInHierarchy).GroupBy(o => (int)((o.transform.position.y - 40) / 4)).ToList();
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, rows.Select(r => r.Key).OrderBy(k => k));
		foreach (var row in rows)
		{
			// Lanes are 1.35 apart from -2.7: x 1.35 gives (1.35 + 2.7) / 1.35 = 3, so lanes run 0
			// to 4 and each row fills three, never lane 4.
			var lanes = row.Select(o => (int)Math.Round((o.transform.position.x + 2.7f) / 1.35f)).ToList();
			Assert.Equal(3, lanes.Distinct().Count());
			Assert.DoesNotContain(4, lanes);
			Assert.All(row, o => Assert.InRange(o.transform.position.x, -edge, edge));
		}
		// A second climb moves Pitch2 on top, 20 above where Pitch1 went.
		Camera.main.transform.position = new Vector3(0, 40, -10);
		Do("frames 1");
		Assert.Equal(70, Find<Transform>("Pitch2").position.y);
	}

	[Fact]
	public void PoolGivesTheOldestDefenderFirstAndANewOneWhenEmpty()
	{
		var output = Start();
		Load("Scene1");
		var spawn = Find<SpawnScript>("Scripts");
		// Taken before any spawn, so it holds the pooled defenders in the order the test expects
		// them back.
		var pooled = Host.Objects.Where(o => o.name == "Defender(Clone)").ToList();
		var first = spawn.SpawnDefender(new Vector3(0, 100));
		Assert.Same(pooled[0], first);
		// Returning puts the defender at the back: with 20 pooled, one taken and one returned, the
		// next 20 spawns give the other 19 in order, then this one.
		spawn.AddToPool(new DefenderObject { obj = first, enemyScript = first.GetComponent<EnemyScript>() });
		var taken = Enumerable.Range(0, 20).Select(i => spawn.SpawnDefender(new Vector3(0, 100))).ToList();
		Assert.Equal(pooled.Skip(1).Append(first), taken);
		// The pool is now empty, so a spawn builds a new defender and logs the empty pool.
		Assert.DoesNotContain(spawn.SpawnDefender(new Vector3(0, 100)), pooled);
		Assert.Contains("Debug.Log: Empty pool!", output.ToString());
	}

	[Fact]
	public void DefenderIdlesOffScreenChasesThePlayerFromBelowAndGoesBackToThePool()
	{
		Start();
		Load("Scene1");
		// 15 above the player is outside the view, where the defender idles with its collider and
		// movement off.
		var defender = Defender(1, 15);
		Do("frames 1");
		Assert.False(defender.GetComponent<Collider2D>().enabled);
		Assert.False(defender.GetComponent<MoveScript>().enabled);
		// Placed 1 right and 0.5 above the player, it wakes and chases: velocity points left and
		// not upward, towards the player.
		defender.transform.position = Player.position + new Vector3(1, 0.5f);
		Do("frames 2");
		Assert.True(defender.GetComponent<Collider2D>().enabled);
		Assert.True(defender.GetComponent<Animator>().GetBool("Running"));
		var velocity = defender.GetComponent<Rigidbody2D>().velocity;
		Assert.True(velocity.x < 0);
		Assert.True(velocity.y <= 0);
		// Far below the view the defender is deactivated, which returns it to the pool.
		defender.transform.position = new Vector3(0, -30);
		Do("frames 1");
		Assert.False(defender.activeInHierarchy);
	}

	[Fact]
	public void EachDefenderPassedCountsAndTheScoreShownIsAQuarter()
	{
		Start();
		Load("Scene1");
		// Four defenders 2.2 to the right, at 2.0 to 2.3 above the player, all passed within 50
		// frames.
		var defenders = Enumerable.Range(0, 4).Select(i => Defender(2.2f, 2 + i * 0.1f)).ToList();
		Do("frames 50");
		// Four passes count four, and the score shown is a quarter: 4 / 4 = 1.
		Assert.Equal("1", Find<GUIText>("Score").text);
		Assert.Equal(0.85f, ShownTexts().Single(t => t.text == "+1").transform.position.x, 3);
		// Passed defenders sit at the player's z minus 1.
		Assert.All(defenders, d => Assert.Equal(Player.position.z - 1, d.transform.position.z));
	}

	[Fact]
	public void CloseDribbleShowsTheCalloutAndAddsAPoint()
	{
		Start();
		Load("Scene1");
		// A standing defender 0.7 to the side is passed close enough to count as a close dribble.
		Defender(0.7f, 2, standing: true);
		Do("frames 80");
		Assert.Equal(1, Tracker.getCloseDribbles());
		Assert.Equal(1, Tracker.getScore());
		Assert.Contains(ShownTexts(), t => t.text == "CLOSE\nDRIBBLE\n+1");
	}

	[Fact]
	public void CloseDribblesWithinHalfASecondAllCountButShowOneCalloutAndCalloutsGoInTurn()
	{
		Start();
		Load("Scene1");
		Defender(0.7f, 2, standing: true);
		// Passed 0.5 after the first, within the half second, so it counts but shows no callout of
		// its own; the third, 4 higher, gets one.
		Defender(-0.7f, 2.5f, standing: true);
		Defender(0.7f, 6, standing: true);
		Do("frames 130");
		Assert.Equal(3, Tracker.getCloseDribbles());
		Assert.Equal(3, Tracker.getScore());
		// Three dribbles but two callouts, and their texts differ, so callouts take turns.
		Assert.Equal(2, ShownTexts().Count(t => t.text.EndsWith("\n+1")));
		Assert.Contains(ShownTexts(), t => t.text == "CLOSE\nDRIBBLE\n+1");
		Assert.Contains(ShownTexts(), t => t.text == "SILKY\nFOOTWORK\n+1");
	}

	[Fact]
	public void TextsScrollUpFadeAndGoBackToThePool()
	{
		Start();
		Load("Scene1");
		// Spawned at viewport centre with text +3; the red part of its colour starts at 0.957.
		var text = Find<SpawnScript>("Scripts").SpawnText(new Vector3(0.5f, 0.5f), "+3");
		Assert.Equal(0.957f, text.guiText.material.color.r, 3);
		Do("frames 45");
		Assert.True(text.position.y > 0.5f);
		// Halfway through, the text has risen and its alpha is about 0.5.
		Assert.InRange(text.guiText.material.color.a, 0.45f, 0.55f);
		Do("frames 50");
		// After 95 frames in all, the text and its script are disabled, the state of a pooled
		// text.
		Assert.False(text.guiText.enabled);
		Assert.False(text.GetComponent<CloseCallScrollingText>().enabled);
	}

	[Fact]
	public void SignedInEachThresholdIsReportedToPlayGames()
	{
		var output = Start();
		PlayerPrefs.SetInt("High Score 2", 25);
		Load("Menu");
		// Going through the menu signs in with Play Games before the game loads, so reports print
		// as unlock lines.
		Do("tap Play");
		Do("frames 40");
		Tracker.addScore(20);
		Tracker.addCloseDribble();
		Tracker.CheckScoreAchievements(true);
		// Substring(32) drops the 32-character prefix PlayGames, colon, space, achievement
		// unlocked and a space, leaving the ID.
		var unlocked = output.ToString().Split('\n').Where(l => l.StartsWith("PlayGames: achievement unlocked ")).Select(l => l.Substring(32).Trim());
		// The 5 threshold comes from addScore(20) and the dribble one from addCloseDribble, before
		// CheckScoreAchievements(true) reports 10 and 20.
		Assert.Equal(new[] { "ACHIEVEMENT_ID_TOTAL_SCORE_5", "ACHIEVEMENT_ID_DRIBBLES_1", "ACHIEVEMENT_ID_TOTAL_SCORE_10", "ACHIEVEMENT_ID_TOTAL_SCORE_20" }, unlocked);
	}

	[Fact]
	public void ThresholdsAreReportedInOrderAndEachOnce()
	{
		Start();
		Load("Scene1");
		var reported = new Reports();
		// Swapped in after loading, so the always signed-in recorder gets every report.
		Social.Active = reported;
		// Two calls of 20 show 40 / 4 = 10 points, crossing 5 and then 10; five dribbles cross 1
		// and 5, and no ID repeats.
		Tracker.addScore(20);
		Tracker.addScore(20);
		for (int i = 0; i < 5; i++)
		{
			Tracker.addCloseDribble();
		}
		Assert.Equal(new[] { "ACHIEVEMENT_ID_TOTAL_SCORE_5", "ACHIEVEMENT_ID_TOTAL_SCORE_10", "ACHIEVEMENT_ID_DRIBBLES_1", "ACHIEVEMENT_ID_DRIBBLES_5" }, reported);
	}

	// A game with two points, ended by a defender in the player's way.
	static void TackledWithTwoPoints(int best)
	{
		Start();
		PlayerPrefs.SetInt("High Score 2", best);
		Load("Scene1");
		// 8 raw points show as 2.
		Tracker.addScore(8);
		// Directly ahead, 1.5 above, so the player runs into it within 20 frames.
		Defender(0, 1.5f);
		Do("frames 20");
		Assert.True(Find<PlayerScript>("Player").IsGameOver());
	}

	[Fact]
	public void TackleEndsTheGameKeepsTheBeatenBestScoreAndTheMenuShowsIt()
	{
		TackledWithTwoPoints(1);
		Assert.Equal(Vector2.zero, Find<Rigidbody2D>("Player").velocity);
		// 2 beats the stored 1, so it is saved under the same key.
		Assert.Equal(2, PlayerPrefs.GetInt("High Score 2", 0));
		// Points and dribbles after the game ends are ignored: the score stays 2.
		Tracker.addScore(4);
		Tracker.addCloseDribble();
		Assert.Equal(2, Tracker.getScore());
		// 40 frames later the menu shows the new best.
		Do("frames 40");
		Assert.Equal("2", Find<GUIText>("BestScore").text);
	}

	[Fact]
	public void BestScoreIsNotLoweredByAWorseGame()
	{
		TackledWithTwoPoints(5);
		// A stored 5 beats this game's 2 and is kept.
		Assert.Equal(5, PlayerPrefs.GetInt("High Score 2", 0));
	}

	// A signed-in platform that records each report.
	class Reports : List<string>, ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return true; } }
		public void Authenticate(Action<bool> callback) { callback(true); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Add(achievementID); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}
}
