/*
 * Drives a legacy Animation component from the PlayerAnimation event hooks, switching between
 * named clips by cross-fade or immediate play. currentAnim records which clip's speed the other
 * methods change. Most switches first stop any running slow-down coroutine, which resets that
 * clip's speed to 1. Pause and resume zero and restore that same clip's speed.
 */
using System.Collections;
using UnityEngine;

public class PlayerLegacyAnimation : PlayerAnimation
{
	public Animation anim;
	
	private string currentAnim = "Idle";

	private Coroutine coroutine;

	private float resumeSpeed = 1.0f;

	protected override void run(bool fade)
	{
		if (anim != null && !anim.IsPlaying("Run"))
		{
			if (fade)
			{
				currentAnim = "Run";
				anim.CrossFade (currentAnim);
			} else {
				currentAnim = "Run";
				anim.Play (currentAnim);
			}
		}
	}

	/// <summary>
	/// Lowers the current clip's speed by deltaSpeed each frame until it is no longer above
	/// endSpeed. With 3, 0.5 and 0.02 this takes about 125 frames.
	/// </summary>
	private IEnumerator slowMotion(float iniSpeed, float endSpeed, float deltaSpeed)
	{
		anim [currentAnim].speed = iniSpeed;
		while (anim [currentAnim].speed > endSpeed) {
			anim[currentAnim].speed -= deltaSpeed;
			yield return 0;
		}
	}

	private void resetSlowMotion()
	{
		// The speed is reset only when a coroutine was running. This must happen before
		// currentAnim changes, so the reset reaches the clip that was being slowed.
		if (coroutine != null) {
			StopCoroutine (coroutine);
			coroutine = null;
			anim [currentAnim].speed = 1.0f;
		}
	}

	protected override void enableSlipSteam()
	{
		if (anim != null && !anim.IsPlaying ("Run")) {
			resetSlowMotion ();
			currentAnim = "Run";
			anim.CrossFade (currentAnim);
		}
	}

	protected override void disableSlipSteam()
	{
		if (anim != null && !anim.IsPlaying ("Idle") && anim.IsPlaying ("Run") && GameplayData.GameplayState == Gameplay.State.Racing) {
			resetSlowMotion ();
			currentAnim = "Idle";
			anim.CrossFade (currentAnim);
		}
	}

	protected override void enableHit()
	{
		if (anim != null && !anim.IsPlaying ("Choque") && GameplayData.GameplayState == Gameplay.State.Racing) {
			resetSlowMotion ();
			currentAnim = "Choque";
			// Schedules disableHit for when the hit clip ends, which cross-fades back to Idle if
			// the game is still racing.
			Invoke ("disableHit", anim.GetClip (currentAnim).length);
			anim.Play (currentAnim);
		}
	}

	protected override void disableHit()
	{
		if (anim != null && !anim.IsPlaying ("Idle") && anim.IsPlaying ("Choque") && GameplayData.GameplayState == Gameplay.State.Racing) {
			resetSlowMotion ();
			currentAnim = "Idle";
			anim.CrossFade (currentAnim);
		}
	}

	protected override void enableTurbo()
	{
		if (anim != null && !anim.IsPlaying ("Run")) {
			resetSlowMotion ();
			currentAnim = "Run";
			anim.CrossFade (currentAnim);
			anim [currentAnim].speed = 2.0f;
		}
	}

	protected override void disableTurbo()
	{
		if (anim != null && !anim.IsPlaying ("Idle") && anim.IsPlaying ("Run")) {
			resetSlowMotion ();
			// Runs while currentAnim is still Run, undoing enableTurbo's doubled speed before the
			// switch.
			anim [currentAnim].speed = 1.0f;
			currentAnim = "Idle";
			anim.CrossFade (currentAnim);
		}
	}

	protected override void timeOut()
	{
		// Indexing with the clip name skips models that have no Timeout clip.
		if (anim != null && anim["Timeout"] && !anim.IsPlaying ("Timeout")) {
			resetSlowMotion ();
			currentAnim = "Timeout";
			anim.CrossFade (currentAnim);
			coroutine = StartCoroutine (slowMotion(3f, 0.5f, 0.02f));
		}
	}

	protected override void dead()
	{
		if (anim != null && anim["Muerte"] && !anim.IsPlaying ("Muerte")) {
			resetSlowMotion();
			currentAnim = "Muerte";
			anim.CrossFade(currentAnim);
		}
	}

	protected override void pause()
	{
		if (anim != null) {
			// Saves the live speed, such as turbo's 2 or a value partway through a slow-down, so
			// resume can restore it.
			resumeSpeed = anim[currentAnim].speed;
			anim [currentAnim].speed = 0.0f;
		}
	}

	protected override void resume()
	{
		if (anim != null) {
			anim [currentAnim].speed = resumeSpeed;
		}
	}
}
