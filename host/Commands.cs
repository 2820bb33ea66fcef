/*
 * Reads typed commands, one a line, from the file named by the first argument or else from
 * standard input, after Game.Start has loaded the first scene. Run echoes each line and dispatches
 * on its first word, either driving the engine (keys, clicks, frames) or reaching scene objects by
 * reflection. Find resolves object names, and ComponentType with Member resolves Component.member
 * words. Parse turns typed text into a member's type and Show prints values back. All output goes
 * to Engine.output, which Main flushes once input ends or the game asks to quit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>The host's typed commands, one a line (see README).</summary>
public static class Commands
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Game.Start();
		string line;
		while (!Engine.quitRequested && (line = input.ReadLine()) != null) Run(line);
		Engine.output.Flush();
	}

	static void Say(string text) { Engine.output.WriteLine(text); }

	/// <summary>Runs one command line; actions that the game answers (press, click, type…) run the next frame.</summary>
	public static void Run(string line)
	{
		line = line.Trim();
		// Blank lines and lines starting with # are dropped before the echo, so a script can carry
		// its own comments.
		if (line == "" || line.StartsWith("#")) return;
		Say("> " + line);
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// rest keeps the inner spacing of everything after the command word, for commands whose
		// argument is free text such as a button label or an object name with spaces.
		string rest = line.Substring(w[0].Length).Trim();
		try
		{
			switch (w[0])
			{
				// The loop stops early if the game quits; a missing or non-numeric count throws
				// and is reported as a failed command.
				case "frames": for (int i = int.Parse(w[1]); i > 0 && !Engine.quitRequested; i--) Engine.Frame(); break;
				case "wait": Engine.RunSeconds(Float(w[1])); break;
				case "press": Input.HostPress(Key(w[1])); Engine.Frame(); break;
				// hold and release only change the input state and run no frame, so a following
				// frames or wait is needed before the game sees them.
				case "hold": Input.HostHold(Key(w[1])); break;
				case "release": Input.HostRelease(Key(w[1])); break;
				case "click":
					if (GUI.HostClick(rest)) Engine.Frame();
					else Say("no button or field shows \"" + rest + "\"");
					break;
				case "clickat": GUI.HostClickAt(Float(w[1]), Float(w[2])); Engine.Frame(); break;
				// The y coordinate is typed from the top of the screen and flipped to Unity's
				// bottom-up screen space: on a 600-pixel-high screen, mouse 10 100 puts the
				// pointer at (10, 500).
				case "mouse": Input.HostMouse(new Vector3(Float(w[1]), Screen.height - Float(w[2]), 0)); Engine.Frame(); break;
				case "type": GUI.HostType(rest); Engine.Frame(); break;
				case "clickon":
					GameObject target = Find(rest);
					if (target == null) { Say("no object named " + rest); break; }
					Physics.HostClickOn(target);
					Engine.Frame();
					break;
				case "spawn": Spawn(w); break;
				case "set":
					// The member is the first dotted word from index 2 on, the words before it
					// form the object name and the words after it form the value. For set - Player
					// Skills.angleOnFireball false, m is 3, the name is "- Player" and the value
					// "false". With no dotted word, m is -1 and w[m] throws.
					int m = System.Array.FindIndex(w, 2, x => x.Contains("."));
					Set(string.Join(" ", w.Skip(1).Take(m - 1)), w[m], string.Join(" ", w.Skip(m + 1)));
					break;
				case "menu": Menu(w[1], string.Join(" ", w.Skip(2))); break;
				case "screen": Say(GUI.ScreenText().TrimEnd()); break;
				case "objects": Objects(); break;
				case "get": Get(w); break;
				default: Say("unknown command " + w[0]); break;
			}
		}
		catch (Exception e) when (!(e is TargetInvocationException))
		{
			// The filter leaves out TargetInvocationException, which reflection raises when
			// invoked game code throws (as in Menu's Invoke), so such errors leave Run.
			Say("command failed: " + e.Message);
		}
	}

	/// <summary>
	/// Invariant culture, so "1.5" parses the same whatever the machine's locale.
	/// </summary>
	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Case-insensitive: "space" and "Space" both give KeyCode.Space.
	/// </summary>
	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	static GameObject Find(string name)
	{
		// The first object with that exact name wins, and names are tried before tags.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			if (go.name == name) return go;
		// an object whose name has spaces ("- Player") can be named by its tag
		return GameObject.FindWithTag(name);
	}

	static Type ComponentType(string name)
	{
		// A script in the _Script namespace can be named without its prefix, and the type found
		// must derive from Component.
		Type t = Engine.FindType(name) ?? Engine.FindType("_Script." + name);
		if (t == null || !typeof(Component).IsAssignableFrom(t)) throw new ArgumentException("no component " + name);
		return t;
	}

	/// <summary>spawn NAME TAG X Z Component…: a scene object as the scenes would hold it.</summary>
	static void Spawn(string[] w)
	{
		// Words from index 5 on are component names: spawn Orc Creature 10 -5 PNJ places "Orc"
		// tagged Creature at (10, 0, -5) with a PNJ. Game.Typed records the placing for the
		// running level, and go is assigned inside the lambda before it is read.
		Type[] types = w.Skip(5).Select(ComponentType).ToArray();
		GameObject go = null;
		Engine.Build(() => Game.Typed(w[1], () => go = Game.Place(w[1], w[2], new Vector3(Float(w[3]), 0, Float(w[4])), types)));
		Say("spawned " + go.name);
	}

	/// <summary>set OBJECT Component.field VALUE: an inspector value of a scene object (a field, or a property such as enabled).</summary>
	static void Set(string objectName, string member, string value)
	{
		Component c;
		MemberInfo f = Member(objectName, member, out c);
		Type t = f is FieldInfo ? ((FieldInfo)f).FieldType : ((PropertyInfo)f).PropertyType;
		// The value is parsed each time apply runs. A replayed setting therefore looks up fresh
		// objects, such as a GameObject found by name in the reloaded scene, and the recorded
		// action finds the object and its component again by name and type.
		Action<Component> apply = x => { if (f is FieldInfo) ((FieldInfo)f).SetValue(x, Parse(t, value)); else ((PropertyInfo)f).SetValue(x, Parse(t, value)); };
		// A value of a typed object is the scene's too: it is set again when the level loads again.
		if (Game.IsTyped(objectName)) Game.Typed(objectName, () => apply(Find(objectName).GetComponent(c.GetType())));
		else apply(c);
		Say(objectName + " " + member + " = " + value);
	}

	static MemberInfo Member(string objectName, string member, out Component c)
	{
		GameObject go = Find(objectName);
		if (go == null) throw new ArgumentException("no object named " + objectName);
		string[] parts = member.Split('.');
		c = go.GetComponent(ComponentType(parts[0]));
		if (c == null) throw new ArgumentException(objectName + " has no " + parts[0]);
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		// A field, public or not, is tried before a property of the same name, and only instance
		// members are found.
		MemberInfo f = (MemberInfo)c.GetType().GetField(parts[1], flags) ?? c.GetType().GetProperty(parts[1], flags);
		if (f == null) throw new ArgumentException(parts[0] + " has no field " + parts[1]);
		return f;
	}

	static string Show(object v)
	{
		// A Unity object prints as its name, or as "null" when its bool conversion is false.
		if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		return Convert.ToString(v, CultureInfo.InvariantCulture) ?? "null";
	}

	/// <summary>menu Component ITEM: the item of the component's context menu (its [ContextMenu] method), on the scene's first such component.</summary>
	static void Menu(string component, string item)
	{
		Component c = (Component)UnityEngine.Object.FindObjectOfType(ComponentType(component));
		if (c == null) throw new ArgumentException("no " + component + " in the scene");
		// Only public methods are searched, and the item must equal the attribute's menuItem
		// exactly; the first match found is invoked.
		MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.GetCustomAttributes(typeof(ContextMenu), true).Any(a => ((ContextMenu)a).menuItem == item));
		if (m == null) throw new ArgumentException(component + " has no menu item " + item);
		m.Invoke(c, null);
		Say(component + ": " + item);
	}

	/// <summary>get [OBJECT] Component.member: prints a field or property of a scene object, or of an engine class without OBJECT (lists comma-separated, objects by name).</summary>
	static void Get(string[] w)
	{
		// Searching from index 1 lets the member come first: get Engine.levels gives m = 1 and an
		// empty object name, which selects a public static member of the named class.
		int m = Array.FindIndex(w, 1, x => x.Contains("."));
		string objectName = string.Join(" ", w.Skip(1).Take(m - 1)), member = w[m];
		object target = null;
		MemberInfo f;
		if (objectName == "")
		{
			string[] parts = member.Split('.');
			Type t = Engine.FindType(parts[0]) ?? throw new ArgumentException("no class " + parts[0]);
			f = (MemberInfo)t.GetField(parts[1], BindingFlags.Public | BindingFlags.Static) ?? t.GetProperty(parts[1], BindingFlags.Public | BindingFlags.Static);
			if (f == null) throw new ArgumentException(parts[0] + " has no member " + parts[1]);
		}
		else
		{
			Component c;
			f = Member(objectName, member, out c);
			target = c;
		}
		object v = f is FieldInfo ? ((FieldInfo)f).GetValue(target) : ((PropertyInfo)f).GetValue(target);
		// Collections other than strings and Unity objects print their items comma-separated, each
		// through Show, so an int[] {1, 2} prints as 1,2.
		string text = v is System.Collections.IEnumerable && !(v is string) && !(v is UnityEngine.Object) ? string.Join(",", ((System.Collections.IEnumerable)v).Cast<object>().Select(Show)) : Show(v);
		Say((objectName == "" ? "" : objectName + " ") + member + " = " + text);
	}

	static object Parse(Type t, string value)
	{
		if (t.IsArray)
		{
			// An empty value gives an empty array; otherwise the items are split on commas,
			// trimmed and parsed by element type, so "a, b" gives two strings.
			string[] items = value == "" ? new string[0] : value.Split(',');
			System.Array a = System.Array.CreateInstance(t.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) a.SetValue(Parse(t.GetElementType(), items[i].Trim()), i);
			return a;
		}
		if (t == typeof(string)) return value;
		if (value == "" && typeof(UnityEngine.Object).IsAssignableFrom(t)) return null; // an empty inspector slot
		if (t == typeof(bool)) return bool.Parse(value);
		if (t.IsEnum) return Enum.Parse(t, value);
		if (t == typeof(GameObject)) return Find(value) ?? Game.NamedPrefab(value); // a scene object, else a prefab of that name
		// If no scene object has that name this throws, and Run reports the failure.
		if (t == typeof(Transform)) return Find(value).transform;
		if (t == typeof(Vector3) || t == typeof(Vector2))
		{
			// Numbers split on spaces or semicolons, so "1 2 3" and "1;2;3" both work; a Vector2
			// ignores any third number.
			float[] v = value.Split(' ', ';').Select(Float).ToArray();
			return t == typeof(Vector3) ? (object)new Vector3(v[0], v[1], v[2]) : new Vector2(v[0], v[1]);
		}
		return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
	}

	static void Objects()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			// Only root objects are listed; children such as a creature's Perception are left out.
			if (go.transform.parent != null) continue;
			Vector3 p = go.transform.position;
			// Positions print with at most one decimal, as in "Orc [Creature] at 10,0,-5.5: PNJ",
			// and only MonoBehaviour scripts are named, not colliders or renderers.
			sb.AppendFormat(CultureInfo.InvariantCulture, "{0} [{1}] at {2:0.#},{3:0.#},{4:0.#}: {5}\n", go.name, go.tag, p.x, p.y, p.z,
				string.Join(" ", go.GetComponents(typeof(MonoBehaviour)).Select(c => c.GetType().Name)));
		}
		Say(sb.ToString().TrimEnd());
	}
}
