/*
 * An abstract base that declares the events a player animation handles: run, slipstream, hit,
 * turbo, time-out, death, pause and resume. They are protected, so outside code reaches them by
 * name through SendMessage.
 */
using UnityEngine;

public abstract class PlayerAnimation : MonoBehaviour
{
	protected abstract void run(bool fade);
	protected abstract void enableSlipSteam();
	protected abstract void disableSlipSteam();
	protected abstract void enableHit();
	protected abstract void disableHit();
	protected abstract void enableTurbo();
	protected abstract void disableTurbo();
	protected abstract void timeOut();
	protected abstract void dead();
	protected abstract void pause();
	protected abstract void resume();
}
