// The example: plays the engine's part for the game from a console. It registers the scenes as the
// game's scene files would hold them and the blank car prefabs as its Resources, loads the preloader,
// then takes one press a line from standard input and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// End of input or a line that trims to quit stops; any other line, blank ones too, goes to
	/// press.
	/// </summary>
	public static void Main ()
	{
		start ();
		Console.Write (show ());
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
		{
			press (line);
			Console.Write (show ());
		}
	}

	public static void start ()
	{
		// This Cars is made with new, outside any object, so only its field initialiser supplies
		// the names; each prefab is a bare object with a stock car component under CARS/ plus the
		// name, where Resources.Load finds it.
		foreach (string carName in new Cars ().carNames)
		{
			GameObject prefab = new GameObject (carName);
			prefab.AddComponent<RCC_CarControllerV3> ();
			Engine.assets ["CARS/" + carName] = prefab;
		}
		// Each scene is a builder that Engine.load runs after clearing Engine.objects, which also
		// drops the prefabs made above; they stay reachable only as assets and are never woken.
		Engine.scenes ["Preloader"] = () => add<PreLoader> ("PreLoader", null);
		Engine.scenes ["Garage_scene"] = garage;
		foreach (string track in new[]{ "Waterfront", "Mountains", "Green_Track", "City", "DriftTrack", "tt" })
			Engine.scenes [track] = race;
		Engine.load ("Preloader");
		// Three frames give the preloader's scripts Start and Update and let a scene they request
		// load at a frame's end; the tests expect the garage once start returns.
		frames (3);
	}

	static void garage ()
	{
		// Everything is wired before Engine.load wakes the roots, as a saved scene holds its
		// references; each panel switched off below stays unwoken until opened.
		Cars cars = add<Cars> ("Cars", null);
		add<General> ("General", null).cars = cars;
		Text testDrive = add<Text> ("TestDriveButton", null);
		testDrive.gameObject.AddComponent<TestDriveButton> ().text = testDrive;

		Options options = add<Options> ("Options", null);
		options.selected = new Color (1f, 0.8f, 0f, 1f);
		options.open = new Color (1f, 1f, 1f, 1f);
		// Select keeps the list order, so images[0] is AC through images[7] HI.
		Image[] images = new[]{ "AC", "BT", "STR", "AT", "MN", "LOW", "MED", "HI" }.Select (n => add<Image> (n, options.transform)).ToArray ();
		options.AC = images [0];
		options.BT = images [1];
		options.STR = images [2];
		options.AT = images [3];
		options.MN = images [4];
		options.LOW = images [5];
		options.MED = images [6];
		options.HI = images [7];
		Text cheat = add<Text> ("CheatText", options.transform);
		cheat.text = "+100000";
		options.cheatText = cheat.gameObject;
		options.gameObject.SetActive (false);

		Parts parts = add<Parts> ("Parts", null);
		parts.cars = cars;
		parts.cash = add<Text> ("Money", parts.transform);
		// The part objects' names are the save keys.
		PartData[] data = new[]{ "ENGINE", "TURBO", "BRAKES", "TRANSMISSION", "WEIGHT" }.Select (n => part (n, parts, cars)).ToArray ();
		parts.engine = data [0];
		parts.turbo = data [1];
		parts.brakes = data [2];
		parts.gearbox = data [3];
		parts.weight = data [4];
		parts.gameObject.SetActive (false);

		GameObject tuning = child ("Tuning", null);
		foreach (string setting in new[]{ "TURBOPSI", "BRAKEBIAS", "FRONTSUSPENSION", "REARSUSPENSION", "FRONTCAMBER", "REARCAMBER", "BRAKEPRESSURE" })
			add<Slider> (setting, tuning.transform).gameObject.AddComponent<TuningSlider> ().cars = cars;
		tuning.SetActive (false);

		ToTracks toTracks = add<ToTracks> ("Tracks", null);
		Text multText = add<Text> ("MultVid", toTracks.transform);
		MultVid multVid = multText.gameObject.AddComponent<MultVid> ();
		multVid.text = multText;
		multVid.toTracks = toTracks;
		toTracks.gameObject.SetActive (false);
	}

	static PartData part (string name, Parts parts, Cars cars)
	{
		// Buy and CantBuy each hold a Text named Price, which show tells apart by path but find
		// reaches only the first made.
		PartData part = add<PartData> (name, parts.transform);
		part.cars = cars;
		part.buttonCanBuy = child ("Buy", part.transform);
		add<Text> ("Price", part.buttonCanBuy.transform);
		part.buttonCantBuy = child ("CantBuy", part.transform);
		add<Text> ("Price", part.buttonCantBuy.transform);
		part.stageText = add<Text> ("Stage", part.transform).gameObject;
		return part;
	}

	static void race ()
	{
		SpawnPoint spawn = add<SpawnPoint> ("SpawnPoint", null);
		spawn.camera = add<RCC_Camera> ("Camera", null);
		add<ToMenuAd> ("ToMenuAd", null);
	}

	static GameObject child (string name, Transform parent)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.parent = parent;
		return gameObject;
	}

	static T add<T> (string name, Transform parent) where T : Component, new ()
	{
		return child (name, parent).AddComponent<T> ();
	}

	public static void frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.frame ();
	}

	public static GameObject find (string name)
	{
		// Searches in creation order, inactive objects included, so a closed panel can be opened
		// by name and a repeated name gives the earliest object; null when none matches.
		return Engine.objects.FirstOrDefault (o => o.name == name);
	}

	// "NAME METHOD" presses a button, "NAME open" / "NAME close" a panel, "NAME = VALUE" drags a
	// slider, "wait N" runs N frames.
	public static void press (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 1 ? find (words [0]) : null;
		// wait is tried first; with a count that does not parse, the line falls through and wait
		// is taken as an object name.
		if (words.Length == 2 && words [0] == "wait" && int.TryParse (words [1], out int count))
			frames (count);
		else if (target == null)
			Console.WriteLine ("no object: " + line);
		else if (words [1] == "open" || words [1] == "close")
			target.SetActive (words [1] == "open");
		else if (words [1] == "=" && words.Length == 3 && target.GetComponent<TuningSlider> () != null && float.TryParse (words [2], out float value))
		{
			// Setting value calls nothing, so valChanged follows by hand; a slider line failing
			// any check falls to the method branch and reports no method.
			target.GetComponent<Slider> ().value = value;
			target.GetComponent<TuningSlider> ().valChanged ();
		}
		else
		{
			// The first component, Transform included, with a public parameterless method of that
			// name is called; later words are ignored.
			Component component = target.components.FirstOrDefault (c => c.GetType ().GetMethod (words [1], Type.EmptyTypes) != null);
			if (component == null)
				Console.WriteLine ("no method: " + line);
			else
				component.GetType ().GetMethod (words [1], Type.EmptyTypes).Invoke (component, null);
		}
		// Three frames after every press let Start and Update run and a scene requested during
		// them load.
		frames (3);
	}

	// The scene's name, then each active Text, Image colour, Slider value and car, by object name.
	public static string show ()
	{
		List<string> lines = new List<string>{ "scene " + Engine.sceneName };
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy))
		{
			if (o.GetComponent<Text> () != null)
				lines.Add (path (o) + ": " + o.GetComponent<Text> ().text.Replace ("\n", " "));
			if (o.GetComponent<Image> () != null)
				lines.Add (path (o) + ": " + o.GetComponent<Image> ().color);
			if (o.GetComponent<Slider> () != null)
				lines.Add (path (o) + " = " + o.GetComponent<Slider> ().value);
			RCC_CarControllerV3 car = o.GetComponent<RCC_CarControllerV3> ();
			if (car != null)
				lines.Add (path (o) + ": " + string.Join (" ", car.GetType ().GetFields ().Where (f => f.DeclaringType == car.GetType ()).Select (f => f.Name + "=" + f.GetValue (car))));
		}
		return string.Join ("\n", lines) + "\n\n";
	}

	static string path (GameObject o)
	{
		return o.transform.parent == null ? o.name : path (o.transform.parent.gameObject) + "/" + o.name;
	}
}
