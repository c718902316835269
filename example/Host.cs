// The host's part: builds each scene's objects in code, as the engine would load them, and feeds
// the player's typed input to the engine stand-in. Starts at the splash.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	public static void Main () {
		Setup ();
		Engine.Load ("splash");
		string line;
		// ReadLine gives null at end of input, which ends the session.
		while ((line = Console.ReadLine ()) != null) {
			// A bad command, such as one missing an argument, prints its innermost message and the
			// loop goes on.
			try {
				Do (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.GetBaseException ().Message);
			}
		}
	}

	public static void Setup () {
		Engine.scenes ["splash"] = Splash;
		Engine.scenes ["mainscene"] = MainPage;
		Engine.scenes ["gardenscene"] = Garden;
		Engine.scenes ["canescene"] = CaneField;
		Engine.scenes ["cowfarm"] = CowFarm;
		Engine.scenes ["juicescene"] = Juice;
		Engine.scenes ["playland"] = Playland;
	}

	/// <summary>One typed command: scene NAME, wait S, click X Y, drag X1 Y1 X2 Y2, show NAME.</summary>
	public static void Do (string line) {
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Numbers parse with a dot decimal point in any locale; a word that fails to parse becomes
		// 0.
		float[] n = w.Skip (1).Select (s => { float f; float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f); return f; }).ToArray ();
		switch (w [0]) {
		case "scene": Engine.Load (w [1]); break;
		case "wait": Engine.Run (n [0]); break;
		case "click": Press (n [0], n [1]); Release (); break;
		case "drag":
			Press (n [0], n [1]);
			// A quarter unit a frame at most.
			int steps = (int)Math.Ceiling ((new Vector3 (n [2], n [3]) - new Vector3 (n [0], n [1])).magnitude / 0.25f);
			// One frame a step, the last landing exactly on X2 Y2. Example: drag 0 2.5 0 1.5
			// covers 1 unit, so 4 steps; a zero-length drag has none.
			for (int i = 1; i <= steps; i++) MoveMouse (n [0] + (n [2] - n [0]) * i / steps, n [1] + (n [3] - n [1]) * i / steps);
			Release ();
			break;
		case "show": Show (w [1]); break;
		default: Console.WriteLine ("commands: scene NAME, wait S, click X Y, drag X1 Y1 X2 Y2, show NAME"); break;
		}
	}

	public static void MoveMouse (float x, float y) {
		// Commands are in world units; each move costs one frame.
		Input.mousePosition = Camera.main.WorldToScreenPoint (new Vector3 (x, y));
		Engine.Frame ();
	}

	public static void Press (float x, float y) {
		// Held is set first, so the press frame already sees the button down.
		Input.held = true;
		MoveMouse (x, y);
	}

	public static void Release () {
		// The release frame keeps the last mouse position.
		Input.held = false;
		Engine.Frame ();
	}

	static void Show (string name) {
		GameObject o = Engine.objects.FirstOrDefault (g => g.name == name);
		if (o == null) {
			Console.WriteLine ("no " + name + " in this scene");
			return;
		}
		// iTween components are left out; only behaviours get off and only audio sources playing.
		string parts = string.Join (", ", o.components.Where (c => !(c is iTween)).Select (c => c.GetType ().Name
			+ ((c as Behaviour)?.enabled == false ? " off" : "") + ((c as AudioSource)?.isPlaying == true ? " playing" : "")));
		Console.WriteLine ("{0}: position {1}, scale {2}, rotation {3:0.0}, {4}{5}", name, o.transform.position, o.transform.localScale,
			o.transform.angle, o.activeInHierarchy ? "active" : "inactive", parts == "" ? "" : "; " + parts);
	}

	static GameObject Obj (string name, float x, float y, string tag = "Untagged", GameObject parent = null) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.parent = parent?.transform;
		// Position is set after parenting, so x and y are world coordinates.
		o.transform.position = new Vector3 (x, y);
		return o;
	}

	static GameObject Hidden (string name, float x, float y, GameObject parent = null) {
		GameObject o = Obj (name, x, y, parent: parent);
		o.SetActive (false);
		return o;
	}

	static GameObject Draggable (string name, float x, float y, string tag = "Untagged") {
		GameObject o = Obj (name, x, y, tag);
		o.AddComponent<BoxCollider> ();
		o.AddComponent<Drag> ();
		return o;
	}

	static GameObject Button (string name, float x, float y, GameObject target, string message, bool enabled = true) {
		GameObject o = Obj (name, x, y);
		o.AddComponent<BoxCollider> ();
		tk2dButton b = o.AddComponent<tk2dButton> ();
		b.targetObject = target;
		b.messageName = message;
		b.enabled = enabled;
		return o;
	}

	static void Sounds (params string[] names) {
		foreach (string s in names) Obj (s, 0f, 0f).AddComponent<AudioSource> ();
	}

	/// <summary>Fills a script's public fields with the objects of the same name, made where
	/// missing, as the editor's inspector links them.</summary>
	static void Wire (MonoBehaviour script) {
		// Only public instance fields declared by the script's own class.
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			// An object built after Wire is not linked: Wire makes its own at the origin, and name
			// lookups find that one first.
			GameObject o = Engine.objects.FirstOrDefault (g => g.name == f.Name) ?? Obj (f.Name, 0f, 0f);
			if (f.FieldType == typeof (GameObject)) f.SetValue (script, o);
			else if (f.FieldType == typeof (AudioSource)) f.SetValue (script, o.GetComponent<AudioSource> () ?? o.AddComponent<AudioSource> ());
			else if (f.FieldType == typeof (ParticleSystem)) f.SetValue (script, o.GetComponent<ParticleSystem> () ?? o.AddComponent<ParticleSystem> ());
		}
	}

	/// <summary>Child 1 of a scene's script object: the loading screen, hidden.</summary>
	static void Loading (GameObject scene) {
		// Made first so that loading is child 1.
		Obj ("background", 0f, 0f, parent: scene);
		Hidden ("loading", 0f, 0f, scene).AddComponent<loadingscript> ();
	}

	static void Cart (float x, float y) {
		GameObject r = Obj ("rikshaw", x, y);
		// Tyres at x offsets -0.9, -0.3, 0.3 and 0.9.
		for (int t = 1; t <= 4; t++) Obj ("tyr" + t, x - 1.5f + 0.6f * t, y - 0.5f, parent: r);
	}

	static void Splash () {
		GameObject s = Obj ("splash", 0f, 0f);
		s.AddComponent<splashscript> ();
		Loading (s);
	}

	static void MainPage () {
		GameObject m = Obj ("main", 0f, 0f);
		Loading (m);
		Sounds ("bg_sound");
		Obj ("title", -2.35f, 7f);
		Obj ("riksha", -12f, -1.41f);
		Hidden ("closed", -5f, 2.5f);
		Button ("play", 2.78f, -7f, m, "play_buton");
		Button ("rate", 6f, 4f, m, "rate_buton");
		Button ("more", 7.5f, 4f, m, "more_buton");
		// Wire goes last so the fields link to the objects above.
		Wire (m.AddComponent<mainpagescript> ());
	}

	static void Garden () {
		Sounds ("click", "nice_work", "amazing", "done_great");
		Obj ("hand", -5.79f, 0.7f);
		GameObject scissor = Draggable ("scissor", -2.63f, -2.11f, "scisor_tag");
		scissor.AddComponent<Animator> ().enabled = false;
		Wire (scissor.AddComponent<scisorcoliderscript> ());
		Cart (-1.9f, -1.97f);
		Obj ("next", 12f, -2.3f);
		// Six views of fruit: bg_obj's local x at each view, and how many fruits it holds. In view
		// the fruits stand in rows at x 1..4, y 0.5..3.5, clear of the cart, the scissor and the next view.
		float[] views = { 8f, 0.5f, -7.69f, -14.39f, -21.02f, -25.95f };
		int[] counts = { 7, 1, 7, 7, 7, 7 };
		GameObject bg = Obj ("bg_obj", views [0], 0f);
		int n = 0;
		for (int v = 0; v < views.Length; v++) {
			for (int i = 0; i < counts [v]; i++) {
				// fruit1 to fruit36 run across all views, three to a row by i % 3 and i / 3. The
				// views[0] - views[v] shift puts them in place once bg_obj's x reaches views[v];
				// fruit8 starts at x 8.5.
				Obj ("fruit" + ++n, 1f + 1.5f * (i % 3) + views [0] - views [v], 0.5f + 1.5f * (i / 3), "fruit_tag", bg).AddComponent<BoxCollider> ();
			}
		}
	}

	static void CaneField () {
		Sounds ("click");
		Obj ("hand", 8f, 0f);
		Draggable ("cutter", 0f, -3.5f, "cuter_tag").AddComponent<sugarCoiderscript> ();
		for (int i = 1; i <= 5; i++) Obj ("cane" + i, -8.5f + 2.5f * i, 3.5f, "cane_tag").AddComponent<BoxCollider> ();
		Cart (-7f, -2.36f);
	}

	static void CowFarm () {
		Sounds ("click");
		Obj ("hand", -2.59f, -1.51f);
		// Only pipe1's collider starts enabled.
		for (int i = 1; i <= 4; i++) Draggable ("pipe" + i, 0.5f + 1.5f * i, 1.5f).GetComponent<BoxCollider> ().enabled = i == 1;
		Wire (Obj ("main_obj", 0f, 4f).AddComponent<cowfarmscript> ());
		Button ("walve", -0.83f, -3.5f, null, null, false);
	}

	static void Juice () {
		Sounds ("click");
		Obj ("hand", 0f, 3.5f);
		Obj ("hand1", 6.5f, 3.5f);
		Draggable ("ice", 0f, 2.5f);
		Button ("on", 3.52f, 2.5f, null, null, false);
		Draggable ("glass1", -6.5f, 2.5f, "c1_glass");
		Draggable ("glass2", 6.5f, 2.5f, "c2_glass");
		Hidden ("home", -8f, 4f);
		Wire (Obj ("mainobj", 0f, 0f).AddComponent<juicescript> ());
		Obj ("Gud", -3.47f, 0f).AddComponent<ParticleSystem> ();
		Obj ("s_cmpl", 0f, 0f).AddComponent<ParticleSystem> ();
	}

	static void Playland () {
		GameObject p = Obj ("playland", 0f, 0f);
		Sounds ("amazing", "good");
		Obj ("hand", -8f, -0.28f);
		Obj ("round", -1.92f, 1f);
		Obj ("swing", 5f, 1f);
		for (int i = 1; i <= 4; i++) Obj ("swing" + i, -3.5f + i, 0.5f);
		Obj ("ch1", -8f, -2.24f);
		Obj ("ch2", -8f, -2.24f);
		foreach (string s in new[] { "b_ch1", "b_ch2", "s_ch1", "s_ch2", "on" }) Hidden (s, -1.92f, -2.24f);
		Obj ("gate1", -2.6f, -2.24f).transform.localScale = new Vector3 (0f, 1.5f, 1f);
		Obj ("gate2", -1.2f, -2.24f).transform.localScale = new Vector3 (1.5f, 1.5f, 1f);
		// All three btn buttons start disabled.
		Button ("btn1", -4.38f, -0.88f, p, "butons_work", false);
		// btn2 and btn3 stand at one spot, where the hand points for both.
		Button ("btn2", -1.4f, -1f, p, "gate4_buton", false);
		Button ("btn3", -1.4f, -1f, p, "gate2_butons", false);
		Button ("next", 12f, -2.61f, p, "next_butons");
		Wire (p.AddComponent<playlandscript> ());
	}
}
