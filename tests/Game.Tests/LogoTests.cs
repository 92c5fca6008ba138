/*
 * Drives the first scene through Game's helpers and checks the result in the screen dump, in
 * PlayerPrefs and in Engine.QuitRequested.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The first scene as the player builds it: data-charge consent, the login step, the back key.</summary>
public class LogoTests
{
	[Fact]
	public void ConsentIsAskedOnceAndYesStartsTheLogin()
	{
		// The second start reuses this file, so the consent answer saved in it must keep the popup
		// away.
		string prefs = Path.GetTempFileName();
		Game.Start(prefs: prefs);
		Engine.Step();
		Assert.Contains("동의하시면 YES", Game.Screen);
		Game.Do("tap Btn_yes");
		Assert.Equal(1, PlayerPrefs.GetInt("new_start_popup"));
		Assert.Contains("[logo_company]", Game.Screen);

		Game.Start(prefs: prefs);
		Engine.Step();
		Assert.DoesNotContain("Btn_yes", Game.Screen);
		Assert.Contains("[logo_company]", Game.Screen);
	}

	[Fact]
	public void NoOnConsentQuitsWithoutTheStore()
	{
		Game.Start();
		Engine.Step();
		Game.Do("tap Btn_no");
		Engine.Step();
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void EscapeTwiceWithinThreeSecondsQuits()
	{
		Game.Start();
		// The first Escape arms the quit, and 3.5 s lets it lapse. The next press only arms it
		// again and shows the prompt. The third, sent at once, quits.
		Game.Do("key Escape");
		Game.Do("wait 3.5");
		Game.Do("key Escape");
		Assert.False(Engine.QuitRequested);
		Assert.Contains("GUI: 한번 더 누르면 종료됩니다.", Game.Screen);
		Game.Do("key Escape");
		Assert.True(Engine.QuitRequested);
	}
}
