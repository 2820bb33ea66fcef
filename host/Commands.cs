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
		if (line == "" || line.StartsWith("#")) return;
		Say("> " + line);
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		try
		{
			switch (w[0])
			{
				case "frames": for (int i = int.Parse(w[1]); i > 0 && !Engine.quitRequested; i--) Engine.Frame(); break;
				case "wait": Engine.RunSeconds(Float(w[1])); break;
				case "press": Input.HostPress(Key(w[1])); Engine.Frame(); break;
				case "hold": Input.HostHold(Key(w[1])); break;
				case "release": Input.HostRelease(Key(w[1])); break;
				case "click":
					if (GUI.HostClick(rest)) Engine.Frame();
					else Say("no button or field shows \"" + rest + "\"");
					break;
				case "clickat": GUI.HostClickAt(Float(w[1]), Float(w[2])); Engine.Frame(); break;
				case "type": GUI.HostType(rest); Engine.Frame(); break;
				case "clickon":
					GameObject target = Find(rest);
					if (target == null) { Say("no object named " + rest); break; }
					Physics.HostClickOn(target);
					Engine.Frame();
					break;
				case "spawn": Spawn(w); break;
				case "set":
					int m = System.Array.FindIndex(w, 2, x => x.Contains("."));
					Set(string.Join(" ", w.Skip(1).Take(m - 1)), w[m], string.Join(" ", w.Skip(m + 1)));
					break;
				case "screen": Say(GUI.ScreenText().TrimEnd()); break;
				case "objects": Objects(); break;
				default: Say("unknown command " + w[0]); break;
			}
		}
		catch (Exception e) when (!(e is TargetInvocationException))
		{
			Say("command failed: " + e.Message);
		}
	}

	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	static GameObject Find(string name)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			if (go.name == name) return go;
		return null;
	}

	static Type ComponentType(string name)
	{
		Type t = Engine.FindType(name) ?? Engine.FindType("_Script." + name);
		if (t == null || !typeof(Component).IsAssignableFrom(t)) throw new ArgumentException("no component " + name);
		return t;
	}

	/// <summary>spawn NAME TAG X Z Component…: a scene object as the scenes would hold it.</summary>
	static void Spawn(string[] w)
	{
		Type[] types = w.Skip(5).Select(ComponentType).ToArray();
		GameObject go = null;
		Engine.Build(() => go = Game.Place(w[1], w[2], new Vector3(Float(w[3]), 0, Float(w[4])), types));
		Say("spawned " + go.name);
	}

	/// <summary>set OBJECT Component.field VALUE: an inspector value of a scene object.</summary>
	static void Set(string objectName, string member, string value)
	{
		GameObject go = Find(objectName);
		if (go == null) throw new ArgumentException("no object named " + objectName);
		string[] parts = member.Split('.');
		Component c = go.GetComponent(ComponentType(parts[0]));
		if (c == null) throw new ArgumentException(objectName + " has no " + parts[0]);
		FieldInfo f = c.GetType().GetField(parts[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		if (f == null) throw new ArgumentException(parts[0] + " has no field " + parts[1]);
		f.SetValue(c, Parse(f.FieldType, value));
		Say(objectName + " " + member + " = " + value);
	}

	static object Parse(Type t, string value)
	{
		if (t.IsArray)
		{
			string[] items = value == "" ? new string[0] : value.Split(',');
			System.Array a = System.Array.CreateInstance(t.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) a.SetValue(Parse(t.GetElementType(), items[i].Trim()), i);
			return a;
		}
		if (t == typeof(string)) return value;
		if (t == typeof(bool)) return bool.Parse(value);
		if (t.IsEnum) return Enum.Parse(t, value);
		if (t == typeof(GameObject)) return Find(value) ?? Game.NamedPrefab(value); // an object of the scene, else the prefab of that name
		if (t == typeof(Transform)) return Find(value).transform;
		if (t == typeof(Vector3) || t == typeof(Vector2))
		{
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
			if (go.transform.parent != null) continue;
			Vector3 p = go.transform.position;
			sb.AppendFormat(CultureInfo.InvariantCulture, "{0} [{1}] at {2:0.#},{3:0.#},{4:0.#}: {5}\n", go.name, go.tag, p.x, p.y, p.z,
				string.Join(" ", go.GetComponents(typeof(MonoBehaviour)).Select(c => c.GetType().Name)));
		}
		Say(sb.ToString().TrimEnd());
	}
}
