// A plain stand-in for the Unity engine: only what this project calls.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class AnimationClip
{
	public float length;
}

public class AnimationState
{
	public float speed = 1.0f;
	public AnimationClip clip;

	public static implicit operator bool(AnimationState state) => state != null;
}

public class Animation
{
	private Dictionary<string, AnimationState> states = new();
	private string playing;

	public AnimationState this[string name] => states.GetValueOrDefault(name);

	public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };

	public AnimationClip GetClip(string name) => this[name]?.clip;

	public bool IsPlaying(string name) => playing == name;

	public void Play(string name) => playing = name;

	/// <summary>
	/// Switches at once, unlike Unity, which blends over a fade time.
	/// </summary>
	public void CrossFade(string name) => playing = name;
}

public class Coroutine
{
	public IEnumerator routine;
}

public class MonoBehaviour
{
	private float time;
	private List<Coroutine> coroutines = new();
	private List<(float at, string methodName)> invokes = new();

	public Coroutine StartCoroutine(IEnumerator routine)
	{
		routine.MoveNext();
		coroutines.Add(new Coroutine { routine = routine });
		return coroutines[^1];
	}

	public void StopCoroutine(Coroutine coroutine) => coroutines.Remove(coroutine);

	public void Invoke(string methodName, float time) => invokes.Add((this.time + time, methodName));

	public void SendMessage(string methodName, object value = null)
	{
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
	}

	// One frame of the engine.
	public void Tick(float deltaTime)
	{
		time += deltaTime;
		// Each yield waits one Tick whatever is yielded, unlike Unity, where WaitForSeconds delays
		// the next step.
		coroutines.RemoveAll(coroutine => !coroutine.routine.MoveNext());
		foreach (var invoke in invokes.FindAll(invoke => invoke.at <= time)) {
			invokes.Remove(invoke);
			SendMessage(invoke.methodName);
		}
	}
}
