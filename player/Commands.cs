using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>The player's typed commands (shared/DESIGN.md), each turned into what the engine would do.</summary>
public static class Commands
{
	public static void Run(string line)
	{
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		try
		{
			switch (a[0])
			{
				case "load":
					// A scene name may contain spaces, as "Level1 new" does, so all words after
					// the verb are joined back with single spaces.
					string scene = string.Join(" ", a.Skip(1));
					if (!Scenes.Names.Contains(scene)) throw new Exception("no scene " + scene);
					Application.LoadLevel(scene);
					Engine.Frame();
					break;
				// Seconds become frames at 60 per second, rounded: "wait 0.5" runs 30 frames, and
				// "wait 0.01" rounds 0.6 up to one frame.
				case "wait": Frames((int)Math.Round(F(a[1]) * 60)); break;
				case "frames": Frames(int.Parse(a[1])); break;
				case "click": Click(Find(a[1]), a[2], a.Length > 3 ? a[3] : null); break;
				case "key": Input.Press(Enum.Parse<KeyCode>(a[1])); break;
				case "hold": Input.Hold(Enum.Parse<KeyCode>(a[1])); break;
				case "release": Input.Release(Enum.Parse<KeyCode>(a[1])); break;
				case "axis": Input.SetAxis(a[1], F(a[2])); break;
				case "tilt": Input.acceleration = new Vector3(F(a[1]), F(a[2]), F(a[3])); break;
				case "touch": Input.AddTouch(new Vector2(F(a[1]), F(a[2])), Enum.Parse<TouchPhase>(a[3])); break;
				case "slide": Get<Slider>(a[1]).value = F(a[2]); break;
				case "fade":
					Graphic g = Get<Graphic>(a[1]);
					Color c = g.color;
					c.a = F(a[2]);
					g.color = c;
					break;
				case "trigger":
				case "collide":
					Collider p = Get<Collider>(a[1]), q = Get<Collider>(a[2]);
					// Contacts involving an inactive object or a collider that is switched off are
					// refused rather than delivered.
					if (!p.gameObject.activeInHierarchy || !q.gameObject.activeInHierarchy || !p.enabled || !q.enabled) throw new Exception("both objects must be active, their colliders on");
					bool t = a[0] == "trigger";
					// Each side hears of the other: a trigger gets the other Collider, and a
					// collision gets a Collision wrapping it. p is told first.
					Engine.Send(p.gameObject, t ? "OnTriggerEnter" : "OnCollisionEnter", t ? q : new Collision { collider = q });
					Engine.Send(q.gameObject, t ? "OnTriggerEnter" : "OnCollisionEnter", t ? p : new Collision { collider = p });
					break;
				case "show": if (a.Length > 1) Show(Find(a[1])); else Show(); break;
				case "prefs": foreach (string s in PlayerPrefs.Lines()) Console.WriteLine(s); break;
				// Program's loop stops on a line that is exactly quit before calling Run, so this
				// case is met when quit comes with more words; it saves and reading goes on.
				case "quit": PlayerPrefs.Save(); break;
				default: throw new Exception("unknown command " + a[0]);
			}
		}
		catch (Exception e) { Console.WriteLine("error: " + e.Message); }
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
	static GameObject Find(string name) { return Engine.Find(name) ?? throw new Exception("no object " + name); }
	static T Get<T>(string name) where T : Component
	{
		T c = Find(name).GetComponent<T>();
		return c ? c : throw new Exception(name + " has no " + typeof(T).Name);
	}
	/// <summary>
	/// GetComponentsInChildren also returns the components of active children; the filter keeps
	/// only the object's own.
	/// </summary>
	static Component[] Comps(GameObject o) { return o.GetComponentsInChildren<Component>().Where(c => c.gameObject == o).ToArray(); }

	/// <summary>A UI button: the first component with a public method of that name taking the argument given, or none.</summary>
	static void Click(GameObject o, string method, string arg)
	{
		int n = arg == null ? 0 : 1;
		foreach (Component c in Comps(o))
		{
			// Matches by name and parameter count only, inherited public methods included, so a
			// call with an argument picks a one-parameter overload.
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == n);
			if (m == null) continue;
			// The word is converted to the parameter's type, so "3" becomes the int 3 for an int
			// parameter. A failed conversion throws, and Run prints it.
			object[] args = n == 0 ? new object[0] : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Engine.Report(c, method, e.InnerException); }
			return;
		}
		throw new Exception(o.name + " has no public method " + method + " taking " + n + " argument(s)");
	}

	static void Show()
	{
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			Text t = o.GetComponent<Text>();
			Slider s = o.GetComponent<Slider>();
			Console.WriteLine(o.name + (t ? " \"" + t.text + "\"" : "") + (s ? " value=" + s.value : "") + " " + o.transform.position);
		}
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + (o.activeInHierarchy ? " active " : " inactive ") + o.transform.position + " " + o.transform.eulerAngles);
		foreach (Component c in Comps(o))
			Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b ? " enabled=" + b.enabled : "") + (c is Animation an ? " playing=" + Playing(an) : "")
				+ string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => " " + f.Name + "=" + Val(f.GetValue(c)))));
	}

	static string Playing(Animation an)
	{
		return "[" + string.Join(", ", an.clips.Where(p => an.IsPlaying(p.Key)).Select(p => p.Key + " " + p.Value.time.ToString("0.00", CultureInfo.InvariantCulture))) + "]";
	}

	static string Val(object v)
	{
		// Arrays print element by element, engine objects print by name, and destroyed or null
		// ones print as null.
		return v is Array a ? "[" + string.Join(", ", a.Cast<object>().Select(Val)) + "]" : v is Object o ? (o ? o.name : "null") : v == null ? "null" : v.ToString();
	}
}
