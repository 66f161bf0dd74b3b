/*
 * Checks small helpers on their own: hit points, vertical key input, and which Play Games client
 * the editor gets.
 */
using AssemblyCSharp;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Play;

public class OtherTests
{
	[Fact]
	public void DamageLowersHitPoints()
	{
		var health = new GameObject("Health").AddComponent<HealthScript>();
		health.Damage(3);
		// A fresh HealthScript must start at 1 hit point: 1 - 3 = -2, with no floor at zero.
		Assert.Equal(-2, health.hp);
	}

	[Fact]
	public void VerticalInputFollowsUpAndDown()
	{
		Start();
		Load("Menu");
		Do("key Up 1");
		Assert.Equal(1, ControlUtils.GetVerticalInput());
		Do("key Down 1");
		Assert.Equal(-1, ControlUtils.GetVerticalInput());
		Do("frames 1");
		// Input clears after a frame with no key.
		Assert.Equal(0, ControlUtils.GetVerticalInput());
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void TheEditorGetsTheClientWhoseSignInFails(bool editor, bool signedIn)
	{
		// The editor's client fails sign-in; otherwise it succeeds.
		Start(editor);
		bool result = !signedIn;
		PlayGamesPlatform.Activate().localUser.Authenticate(success => result = success);
		Assert.Equal(signedIn, result);
	}
}
