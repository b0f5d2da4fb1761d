// Does Unity's part: builds the scenes in code, runs frames and presses the buttons typed.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	/// <summary>
	/// Names the Play level and builds it before reading input, because Load only builds a scene
	/// that LoadLevel has named. Each line from standard input then runs and is followed by one
	/// status line, until input ends.
	/// </summary>
	static void Main () {
		Application.LoadLevel ("Play");
		Load ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line.Trim ());
			Console.WriteLine (Status ());
		}
	}

	/// <summary>
	/// A whole number runs that many frames of 0.02 seconds each, so "10" advances 0.2 seconds. Any
	/// other text is sent as a message name to every object, so "shot" calls each component's shot
	/// method.
	/// </summary>
	public static void Run (string line) {
		int frames;
		if (int.TryParse (line, out frames)) {
			for (int i = 0; i < frames; i++) {
				Engine.Frame (0.02f);
				// Loading after every frame means a script that called LoadLevel during the frame
				// gets the new scene built before the next frame runs.
				Load ();
			}
		} else {
			// The list is copied first because a handler may load a level, which clears
			// Engine.objects, or may create objects, and changing a list while enumerating it
			// throws.
			foreach (GameObject o in Engine.objects.ToArray ()) o.SendMessage (line);
			Load ();
		}
	}

	// Builds the scene LoadLevel named once it unloaded the last one.
	public static void Load () {
		// If objects are still present the scene is live, so calling Load again does nothing. Any
		// level name other than Play builds Gameover.
		if (Engine.objects.Count > 0) return;
		if (Application.loadedLevelName == "Play") Play ();
		else Gameover ();
	}

	/// <summary>
	/// Starts with the level name, then adds name=text for each label and ball=x,y to two decimals,
	/// e.g. ball=0.00,4.00 for a ball at (0, 4).
	/// </summary>
	static string Status () {
		string s = Application.loadedLevelName;
		foreach (GameObject o in Engine.objects) {
			Vector3 p = o.transform.position;
			if (o.GetComponent<Text> () != null) s += " " + o.name + "=" + o.GetComponent<Text> ().text;
			if (o.GetComponent<Ball> () != null) s += " ball=" + p.x.ToString ("0.00") + "," + p.y.ToString ("0.00");
		}
		return s;
	}

	static void Play () {
		GameObject camera = new GameObject ("camera");
		Quanlydiem ql = camera.AddComponent<Quanlydiem> ();
		ql.o1 = new GameObject ("o1");
		ql.o2 = new GameObject ("o2");
		ql.o2.SetActive (false);
		ql.le1 = Layouts ("le1-", 11);
		ql.le1[0].SetActive (true);
		ql.le2 = Layouts ("le2-", 12);
		foreach (GameObject o in ql.le2) o.AddComponent<imped> ();

		GameObject ball = new GameObject ("ball");
		ball.transform.position = new Vector3 (0, 4);
		ball.AddComponent<Rigidbody2D> ();
		Ball b = ball.AddComponent<Ball> ();
		b.txtDiem = Label ("txtDiem");
		b.camera = camera;
		b.speed = new Vector3 (2, 0);
		b.soudShot = Clip ("shot");
		b.soudTick = Clip ("tick");
		b.soudFail = Clip ("fail");

		Box ("caumon", 0, -4, 2, 1).isTrigger = true;
		Box ("duongbien", -3, 0, 1, 10);
		Box ("duongbien", 3, 0, 1, 10);
		new GameObject ("menu").AddComponent<MenuO> ().soudPass = Clip ("pass");
	}

	static void Gameover () {
		GameObject o = new GameObject ("gameover");
		Gameover g = o.AddComponent<Gameover> ();
		g.txtDiem = Label ("txtDiem");
		g.txtDiemKyLuc = Label ("txtDiemKyLuc");
		g.t2 = Label ("t2");
		g.soudFail = Clip ("fail");
		o.AddComponent<MenuO> ().soudPass = Clip ("pass");
		o.AddComponent<Share> ().buttonShare = new GameObject ("buttonShare").AddComponent<Image> ();
	}

	static GameObject[] Layouts (string name, int count) {
		GameObject[] layouts = new GameObject[count];
		for (int i = 0; i < count; i++) {
			layouts[i] = new GameObject (name + i);
			layouts[i].SetActive (false);
		}
		return layouts;
	}

	/// <summary>
	/// The name and the tag are both the tag. Engine.Frame counts a Rigidbody2D object as inside
	/// the box when its centre lies within half the size of the box centre on each axis.
	/// </summary>
	static Collider2D Box (string tag, float x, float y, float width, float height) {
		GameObject o = new GameObject (tag);
		o.tag = tag;
		o.transform.position = new Vector3 (x, y);
		Collider2D box = o.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		return box;
	}

	static Text Label (string name) {
		return new GameObject (name).AddComponent<Text> ();
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
}
