/*
 * Drives PlayerLegacyAnimation through the stub engine: each test sends messages by name, steps
 * 1/60 s frames, and asserts which clip the stub marks as playing and at what speed. xUnit builds
 * a new instance per test, so each test starts with five fresh 1.5 s clips and Idle playing.
 */
using UnityEngine;
using Xunit;

public class PlayerLegacyAnimationTests
{
	private Animation anim = new();
	private PlayerLegacyAnimation player;

	public PlayerLegacyAnimationTests()
	{
		// GameplayData is static, so a test that left it Paused would carry over into the next
		// test without this reset.
		GameplayData.GameplayState = Gameplay.State.Racing;
		foreach (string clip in new[] { "Idle", "Run", "Choque", "Timeout", "Muerte" })
			anim.AddClip(new AnimationClip { length = 1.5f }, clip);
		anim.Play("Idle");
		player = new PlayerLegacyAnimation { anim = anim };
	}

	private void send(string message, string clip, object value = null)
	{
		player.SendMessage(message, value);
		Assert.True(anim.IsPlaying(clip));
	}

	private void frames(int count, string clip)
	{
		for (int frame = 0; frame < count; frame++)
			player.Tick(1.0f / 60);
		Assert.True(anim.IsPlaying(clip));
	}

	[Fact]
	public void RunFadedOrCutPlaysRun()
	{
		send("run", "Run", true);
		// Idle is set again so the second, unfaded run is seen switching to Run anew.
		anim.Play("Idle");
		send("run", "Run", false);
	}

	[Fact]
	public void SlipstreamEndsOnlyWhileRacing()
	{
		send("enableSlipSteam", "Run");
		GameplayData.GameplayState = Gameplay.State.Paused;
		send("disableSlipSteam", "Run");
		GameplayData.GameplayState = Gameplay.State.Racing;
		send("disableSlipSteam", "Idle");
	}

	[Fact]
	public void TurboKeepsItsSpeedOverPause()
	{
		send("enableTurbo", "Run");
		Assert.Equal(2.0f, anim["Run"].speed);
		send("pause", "Run");
		Assert.Equal(0.0f, anim["Run"].speed);
		send("resume", "Run");
		Assert.Equal(2.0f, anim["Run"].speed);
		send("disableTurbo", "Idle");
		Assert.Equal(1.0f, anim["Run"].speed);
	}

	[Fact]
	public void TimeOutSlowsTimeoutDown()
	{
		send("timeOut", "Timeout");
		Assert.InRange(anim["Timeout"].speed, 2.9f, 2.99f);
		// 200 frames is about 3.3 s, during which Timeout's speed falls from just under 3 to below
		// 0.5.
		frames(200, "Timeout");
		Assert.InRange(anim["Timeout"].speed, 0.45f, 0.5f);
	}

	[Fact]
	public void HitPlaysChoqueForItsLength()
	{
		send("enableHit", "Choque");
		// Choque lasts 1.5 s, or 90 frames. Checking after 89 frames and then after 91 skips the
		// 90th frame, where float rounding of the summed 1/60 steps would decide the result.
		frames(89, "Choque");
		frames(2, "Idle");
		GameplayData.GameplayState = Gameplay.State.Paused;
		send("enableHit", "Idle");
	}

	[Fact]
	public void DeadPlaysMuerteAlsoAfterTimeOut()
	{
		send("dead", "Muerte");
		send("timeOut", "Timeout");
		send("dead", "Muerte");
		Assert.Equal(1.0f, anim["Timeout"].speed);
	}

	[Fact]
	public void MissingClipKeepsWhatPlays()
	{
		player.anim = anim = new Animation();
		anim.Play("Run");
		send("timeOut", "Run");
		send("dead", "Run");
	}
}
