using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The typed commands: frames, taps on buttons, on-screen buttons, keys, swipes, the app going
/// to the background, and show, which prints the screen and what stands on the track ahead.
/// </summary>
public static class Commands
{
	private static readonly string[] panels = new string[] { "MainMenu", "RateDialog", "GamePlay", "GamePause", "GameOver", "Shop" };

	public static void Run(string line)
	{
		// A '#' ends the line wherever it stands, so no argument can contain one.
		int comment = line.IndexOf('#');
		if (comment >= 0) line = line.Substring(0, comment);
		line = line.Trim();
		if (line.Length == 0) return;
		// The first word is the command and everything after the first space, trimmed, is one
		// argument, so names with spaces such as Main Camera pass whole.
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
		if (command == "frames") {
			// int.Parse throws when the count is missing or not a whole number.
			Frames(int.Parse(argument));
		} else if (command == "click") {
			// Find sees active objects only, so a button on a hidden panel is reported as missing.
			GameObject button = GameObject.Find(argument);
			if (button == null) Console.WriteLine("no active button " + argument);
			else button.SendMessage("OnClick");
			// One frame runs whether or not the tap found its button.
			Frames(1);
		} else if (command == "gui") {
			Host.PressGui(argument);
			Frames(1);
		} else if (command == "key") {
			Host.PressKey(argument);
			Frames(1);
		} else if (command == "swipe") {
			Swipe(argument);
		} else if (command == "background") {
			Host.Broadcast("OnApplicationPause", true);
		} else if (command == "show") {
			Show();
		} else {
			Console.WriteLine("unknown command " + command);
		}
	}

	public static void Frames(int count)
	{
		// Stops early once the game has quit, so a large count ends with it.
		for (int i = 0; i < count && !Host.quit; i++) Host.Frame();
	}

	/// <summary>
	/// A finger drag: mouse down in one frame, up 100 pixels away in the next.
	/// </summary>
	private static void Swipe(string direction)
	{
		// Screen.width is 480, so x 240 is the middle of the screen.
		Vector3 start = new Vector3(240f, 400f, 0f);
		Vector3 move = new Vector3(0f, 0f, 0f);
		if (direction == "up") move.y = 100f;
		else if (direction == "down") move.y = -100f;
		else if (direction == "left") move.x = -100f;
		else if (direction == "right") move.x = 100f;
		else Console.WriteLine("unknown direction " + direction);
		// Press and release fall in separate frames, as the input reports them frame by frame.
		Host.Mouse(true, start);
		Frames(1);
		Host.Mouse(false, start + move);
		Frames(1);
	}

	private static string Path(Component component)
	{
		Transform parent = component.transform.parent;
		// Only the direct parent is named, as in MainMenu/PlayButton.
		return (parent == null ? "" : parent.gameObject.name + "/") + component.name;
	}

	public static void Show()
	{
		GameObject manager = GameObject.Find("GameManager");
		if (manager != null) {
			MainScript main = manager.GetComponent<MainScript>();
			Console.WriteLine("state " + main.gameState + ", slots " + main.playerState + " " + main.playerStateTwo + ", speed " + main.playerSpeed.ToString("0.0"));
		}
		GameObject player = GameObject.Find("Player");
		if (player != null) {
			string clip = player.transform.FindChild("animation").gameObject.animation.playingClip;
			Console.WriteLine("player " + player.transform.position + ", clip " + (clip == null ? "none" : clip));
		}
		string active = "";
		foreach (string panel in panels) {
			// Find skips inactive objects, so this lists only the panels on show.
			if (GameObject.Find(panel) != null) active += " " + panel;
		}
		Console.WriteLine("panels" + active);
		foreach (UILabel label in (UILabel[])UnityEngine.Object.FindObjectsOfType(typeof(UILabel))) {
			Console.WriteLine("label " + Path(label) + ": " + label.text);
		}
		foreach (UISprite sprite in (UISprite[])UnityEngine.Object.FindObjectsOfType(typeof(UISprite))) {
			Console.WriteLine("sprite " + Path(sprite) + ": " + sprite.spriteName);
		}
		foreach (UISlider slider in (UISlider[])UnityEngine.Object.FindObjectsOfType(typeof(UISlider))) {
			Console.WriteLine("slider " + Path(slider) + ": " + slider.sliderValue.ToString("0.00"));
		}
		foreach (InvEquipment equipment in (InvEquipment[])UnityEngine.Object.FindObjectsOfType(typeof(InvEquipment))) {
			foreach (InvGameItem item in equipment.equippedItems) {
				Console.WriteLine("equipped " + item.baseItem.name + ", " + item.quality + ", level " + item.itemLevel);
			}
		}
		if (File.Exists(PlayerPrefs.FileName)) {
			foreach (string pref in File.ReadAllLines(PlayerPrefs.FileName)) Console.WriteLine("prefs " + pref);
		}
		if (player != null) ShowAhead(player);
	}

	/// <summary>
	/// Each active object with a collider within the 150 units ahead of the player that the view
	/// check uses (5 behind), nearest first; the ground segments and the player left out.
	/// </summary>
	private static void ShowAhead(GameObject player)
	{
		float playerZ = player.transform.position.z;
		List<Collider> ahead = new List<Collider>();
		foreach (Collider collider in (Collider[])UnityEngine.Object.FindObjectsOfType(typeof(Collider))) {
			float z = collider.transform.position.z - playerZ;
			if (z >= -5f && z <= 150f && collider.gameObject != player && collider.GetComponent<WaypointsScript>() == null) ahead.Add(collider);
		}
		// Sorted by distance either way, so an object 3 behind comes before one 4 ahead.
		ahead.Sort(delegate(Collider a, Collider b) { return Math.Abs(a.transform.position.z - playerZ).CompareTo(Math.Abs(b.transform.position.z - playerZ)); });
		foreach (Collider collider in ahead) Console.WriteLine("ahead " + collider.name + " " + collider.tag + " " + collider.transform.position);
	}
}
