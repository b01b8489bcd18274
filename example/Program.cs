// The engine's and the game's part for one player.
using System;
using UnityEngine;

string[] clips = { "Idle", "Run", "Choque", "Timeout", "Muerte" };
Animation anim = new Animation();
foreach (string clip in clips)
	anim.AddClip(new AnimationClip { length = 1.5f }, clip);
anim.Play("Idle"); // the clip Unity plays automatically
PlayerLegacyAnimation player = new PlayerLegacyAnimation { anim = anim };

foreach (string arg in args) {
	string[] message = arg.Split('=');
	// A state name such as Paused only sets the shared state; any other argument becomes a
	// message, so run=true sends run with true.
	if (Enum.TryParse(arg, out Gameplay.State state))
		GameplayData.GameplayState = state;
	else
		player.SendMessage(message[0], message.Length > 1 ? bool.Parse(message[1]) : null);
	// Sixty frames of 1/60 s advance one second, so coroutines and Invoke calls that the message
	// started can run before the line is printed.
	for (int frame = 0; frame < 60; frame++)
		player.Tick(1.0f / 60);
	string playing = Array.Find(clips, anim.IsPlaying);
	Console.WriteLine($"{arg}: {playing} at speed {anim[playing].speed:0.##}");
}
