/*
 * Builds a Scene from the width, height, dpi and camera-name arguments and plays a few frames. It
 * then applies one stdin command per line and prints the state after each one, stopping at end of
 * input or once quit is set.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Scene scene = new Scene(int.Parse(args[0]), int.Parse(args[1]), float.Parse(args[2]), args.Skip(3).ToArray());
		Engine.Play(0.05f);
		scene.Print();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			string[] t = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A lone "back" is the only one-word command; blank lines are skipped.
			if (t.Length < 2 && t.FirstOrDefault() != "back") continue;
			if (t[0] == "wait") {
				Engine.Play(float.Parse(t[1]));
			} else {
				if (t[0] == "zoom" || t[0] == "light") (t[0] == "zoom" ? scene.view.zoom : scene.view.brig).value = float.Parse(t[1]);
				else if (t[0] != "back") GameObject.Find(t[0])?.SendMessage(t[1]);
				Engine.Frame(1 / 60f, t[0] == "back" ? new[] { KeyCode.Escape } : new KeyCode[0]);
			}
			scene.Print();
		}
	}
}
