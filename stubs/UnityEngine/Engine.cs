// Stand-in for Unity's engine (UnityEngine), which no registry serves: the player loop that Unity runs.
// The host drives it: it builds each scene through sceneBuilder, feeds input and calls Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal float resumeTime;
		internal int yieldFrame;
		internal bool stopped, done;
	}

	public static class Engine
	{
		/// <summary>Builds the named scene's objects (the host's part); called while the level loads.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>The scenes of the build, by index.</summary>
		public static List<string> levels = new List<string>();
		public static TextWriter output = Console.Out;
		/// <summary>Every error and exception logged since the start (Debug.LogError, script exceptions).</summary>
		public static readonly List<string> errors = new List<string>();
		public static bool quitRequested;
		public static float frameTime = 0.05f;

		internal static bool buildingPrefab;
		static bool loading;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static string pendingLevel;

		class Invocation { public MonoBehaviour owner; public string method; public float time, repeat; }
		static readonly List<Invocation> invokes = new List<Invocation>();

		/// <summary>Clears the whole engine state: a new run of the game.</summary>
		public static void Reset()
		{
			scene.Clear(); awoken.Clear(); started.Clear(); coroutines.Clear(); invokes.Clear();
			timedDestroys.Clear(); destroyQueue.Clear(); errors.Clear();
			pendingLevel = null; quitRequested = false; loading = false; buildingPrefab = false;
			Time.Reset(); Input.Reset(); GUI.Reset(); Physics.Reset(); Application.loadedLevelName = ""; Application.loadedLevel = -1;
			PlayerPrefs.Reload();
		}

		/// <summary>Makes a prefab: an object that lives outside the scene, for Instantiate to copy.</summary>
		public static GameObject CreatePrefab(string name) { return new GameObject(name, false); }

		/// <summary>Builds objects that the running scene would hold, awaking them once they are all set up.</summary>
		public static void Build(Action build)
		{
			bool was = loading;
			loading = true;
			try { build(); }
			finally { loading = was; }
			if (!was) AwakeAll();
		}

		internal static void Register(GameObject go) { scene.Add(go); }
		internal static List<GameObject> SceneObjects() { return scene.FindAll(g => !g.destroyed); }
		internal static void MoveToPrefab(GameObject go)
		{
			foreach (Transform t in go.transform.AllInHierarchy()) { t.gameObject.inScene = false; scene.Remove(t.gameObject); }
		}

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in SafeTypes(a))
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			return null;
		}
		static Type[] SafeTypes(Assembly a)
		{
			try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return Array.FindAll(e.Types, t => t != null); }
		}

		// ---- methods called by name ----
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			MethodInfo zero = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && zero == null) zero = m;
					if (n == 1 && one == null) one = m;
				}
			found = withArg ? (one ?? zero) : (zero ?? one);
			methodCache[key] = found;
			return found;
		}

		static object[] Args(MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return null;
			Type pt = ps[0].ParameterType;
			if (value == null) return new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
			if (!pt.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(pt))
				value = Convert.ChangeType(value, pt);
			return new object[] { value };
		}

		/// <summary>Calls a script method by name, as Unity's messages do; a coroutine method starts as one.</summary>
		internal static object Call(MonoBehaviour b, MethodInfo m, object value)
		{
			try
			{
				object r = m.Invoke(b, Args(m, value));
				if (r is IEnumerator) return StartCoroutine(b, (IEnumerator)r, m.Name);
				return r;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}

		internal static bool Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, false);
			if (m == null) return false;
			Call(b, m, null);
			return true;
		}

		internal static bool Send(GameObject go, string name, object value, bool hasValue)
		{
			if (!Object.Alive(go) || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!Object.Alive(b)) continue;
				MethodInfo m = FindMethod(b.GetType(), name, hasValue);
				if (m == null) continue;
				any = true;
				Call(b, m, value);
			}
			return any;
		}

		// ---- life of components ----
		internal static void ComponentAdded(Component c)
		{
			if (!loading && c.gameObject.inScene && c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !awoken.Add(c)) return;
			Call(b, "Awake");
			Call(b, "Main");
			if (b.enabledFlag && Object.Alive(b)) Call(b, "OnEnable");
		}

		static void AwakeAll()
		{
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Wake(c);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Transform t in go.transform.AllInHierarchy())
			{
				GameObject g = t.gameObject;
				if (g != go && !g.activeSelfFlag) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null) continue;
					if (nowActive)
					{
						if (!awoken.Contains(b)) { if (!loading) Wake(b); }
						else if (b.enabledFlag) Call(b, "OnEnable");
					}
					else
					{
						if (b.enabledFlag && awoken.Contains(b)) Call(b, "OnDisable");
						StopCoroutines(b, null, null);
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour c, bool value)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !awoken.Contains(b) || !b.gameObject.activeInHierarchy) return;
			Call(b, value ? "OnEnable" : "OnDisable");
		}

		static List<MonoBehaviour> Behaviours(bool onlyStarted)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabledFlag && !b.destroyed && awoken.Contains(b) && (!onlyStarted || started.Contains(b))) list.Add(b);
				}
			}
			return list;
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour b in Behaviours(true))
				if (Object.Alive(b) && b.enabledFlag && b.gameObject.activeInHierarchy) Call(b, name);
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour b in Behaviours(false))
				{
					if (started.Contains(b) || !Object.Alive(b) || !b.enabledFlag) continue;
					started.Add(b);
					any = true;
					Call(b, "Start");
				}
				if (!any) break;
			}
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			Coroutine co = new Coroutine { owner = owner, root = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (!co.stopped && !co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitFor = y;
				co.yieldFrame = Time.frameCount;
				if (y is WaitForSeconds) co.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			coroutines.Remove(co);
		}

		enum Phase { Fixed, Update, EndOfFrame }

		static void ResumeCoroutines(Phase phase)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.stopped || co.done) { coroutines.Remove(co); continue; }
				if (!Object.Alive(co.owner) || !co.owner.gameObject.activeInHierarchy) { co.stopped = true; coroutines.Remove(co); continue; }
				object w = co.waitFor;
				bool ready;
				if (w is WaitForFixedUpdate) ready = phase == Phase.Fixed;
				else if (w is WaitForEndOfFrame) ready = phase == Phase.EndOfFrame;
				else if (phase != Phase.Update) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= co.resumeTime && co.yieldFrame < Time.frameCount;
				else if (w is Coroutine) ready = ((Coroutine)w).done || ((Coroutine)w).stopped;
				else ready = co.yieldFrame < Time.frameCount;
				if (ready) Step(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)owner && (methodName == null || co.methodName == methodName) && (routine == null || co.root == routine))
				{
					co.stopped = true;
					coroutines.Remove(co);
				}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Exists(i => i.owner == (object)owner && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv) || Time.time < inv.time) continue;
				if (!Object.Alive(inv.owner)) { invokes.Remove(inv); continue; }
				if (inv.repeat > 0f) inv.time += inv.repeat; else invokes.Remove(inv);
				if (!Call(inv.owner, inv.method))
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
			}
		}

		// ---- destruction ----
		internal static void QueueDestroy(Object obj, float t)
		{
			if (!Object.Alive(obj)) return;
			if (t > 0f) { timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); return; }
			if (obj.destroyQueued) return;
			obj.destroyQueued = true;
			destroyQueue.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<Transform> all = go.transform.AllInHierarchy();
				foreach (Transform t in all)
				{
					bool active = t.gameObject.activeInHierarchy;
					foreach (Component c in t.gameObject.components.ToArray()) Unload(c, active);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Transform t in all) { t.gameObject.destroyed = true; t.destroyed = true; scene.Remove(t.gameObject); }
				Physics.Forget(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				Unload(comp, comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void Unload(Component c, bool active)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && awoken.Contains(b))
			{
				if (active && b.enabledFlag) Call(b, "OnDisable");
				Call(b, "OnDestroy");
				StopCoroutines(b, null, null);
				CancelInvoke(b, null);
			}
			awoken.Remove(c);
			started.Remove(c);
			c.destroyed = true;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null) return original.ShallowCopy();
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			bool was = loading;
			loading = true;
			GameObject copy;
			try
			{
				copy = CloneTree(srcGo, null, map, pairs);
				foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
			}
			finally { loading = was; }
			copy.name = srcGo.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!loading)
				foreach (Transform t in copy.transform.AllInHierarchy())
					if (t.gameObject.activeInHierarchy)
						foreach (Component c in t.gameObject.components.ToArray()) Wake(c);
			return original is GameObject ? (Object)copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, true);
			dst.tag = src.tag; dst.layer = src.layer; dst.activeSelfFlag = src.activeSelfFlag; dst.isStatic = src.isStatic;
			map[src] = dst;
			map[src.transform] = dst.transform;
			if (parent != null) { dst.transform.parent = parent; }
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				dst.AddComponentInternal(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, dst.transform, map, pairs);
			return dst;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			Assembly engine = typeof(Object).Assembly;
			for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engineType = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(Component) || t == typeof(Transform)) continue;
					bool serialized = (engineType && !f.IsNotSerialized) || (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), true);
					if (!serialized || f.IsInitOnly) continue;
					object v = f.GetValue(src);
					if (!engineType && !Serializable(f.FieldType)) continue;
					f.SetValue(dst, CopyValue(v, map));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsSerializable;
			return t.IsSerializable && t.Namespace == null;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is System.Array)
			{
				System.Array a = (System.Array)v;
				System.Array n = System.Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (t.IsClass && t != typeof(string))
			{
				object n = Activator.CreateInstance(t, true);
				CopyFields(v, n, map);
				return n;
			}
			return v;
		}

		// ---- levels ----
		internal static void RequestLevel(string name) { pendingLevel = name; }

		/// <summary>Loads a level now, as the end of a frame does after Application.LoadLevel.</summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
			if (!levels.Contains(name)) levels.Add(name);
			Application.loadedLevelName = name;
			Application.loadedLevel = levels.IndexOf(name);
			Time.levelLoadTime = Time.time;
			Build(() => { if (sceneBuilder != null) sceneBuilder(name); });
			// As Unity, the scene loaded at start-up gets no OnLevelWasLoaded.
			if (Time.frameCount > 0)
				foreach (GameObject go in SceneObjects())
					if (go.activeInHierarchy) Send(go, "OnLevelWasLoaded", Application.loadedLevel, true);
		}

		// ---- the frame ----
		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			Time.BeginFrame(frameTime);
			Input.BeginFrame();
			foreach (KeyValuePair<Object, float> d in timedDestroys.ToArray())
				if (Time.time >= d.Value) { timedDestroys.Remove(d); QueueDestroy(d.Key, 0f); }
			RunStarts();
			while (Time.timeScale > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-4f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try { CallAll("FixedUpdate"); } finally { Time.inFixedStep = false; }
				Physics.Step(Time.fixedDeltaTime);
				ResumeCoroutines(Phase.Fixed);
			}
			Physics.MouseEvents();
			RunStarts();
			CallAll("Update");
			ResumeCoroutines(Phase.Update);
			RunInvokes();
			CallAll("LateUpdate");
			GUI.BeginFrame();
			List<MonoBehaviour> gui = Behaviours(true).FindAll(b => FindMethod(b.GetType(), "OnGUI", false) != null);
			foreach (MonoBehaviour b in gui)
				if (Object.Alive(b) && b.enabledFlag && b.gameObject.activeInHierarchy)
				{
					GUI.BeginBehaviour(b);
					Call(b, "OnGUI");
					GUI.EndBehaviour(b);
				}
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is GUIText && ((GUIText)c).enabled && ((GUIText)c).text != "") GUI.RecordText((GUIText)c);
			GUI.EndFrame();
			ResumeCoroutines(Phase.EndOfFrame);
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
			Input.EndFrame();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds / frameTime);
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		internal static void Quit()
		{
			if (quitRequested) return;
			quitRequested = true;
			foreach (MonoBehaviour b in Behaviours(false)) Call(b, "OnApplicationQuit");
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		static float frameDeltaTime;
		internal static bool inFixedStep;
		/// <summary>As Unity's: inside FixedUpdate it is the fixed step.</summary>
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDeltaTime; } private set { frameDeltaTime = value; } }
		public static float fixedDeltaTime = 0.02f;
		public static float fixedTime { get; internal set; }
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

		internal static void Reset()
		{
			time = 0; deltaTime = 0; fixedTime = 0; timeScale = 1f; realtimeSinceStartup = 0; frameCount = 0; levelLoadTime = 0;
		}
		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, WindowsEditor }
	public enum SystemLanguage { English, French, German, Spanish, Italian, Unknown }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static bool isEditor { get { return false; } }
		public static bool isLoadingLevel { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }
		/// <summary>The machine's language, from its culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get { return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr" ? SystemLanguage.French : SystemLanguage.English; }
		}
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void LoadLevel(int index) { Engine.RequestLevel(Engine.levels[index]); }
		public static void Quit() { Engine.Quit(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.output.WriteLine(message); }
		public static void LogWarning(object message) { Engine.output.WriteLine("Warning: " + message); }
		public static void LogError(object message)
		{
			Engine.errors.Add(message + "");
			Engine.output.WriteLine("Error: " + message);
		}
		public static void LogException(Exception e)
		{
			while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string[] frames = e.StackTrace == null ? new string[0] : e.StackTrace.Split('\n');
			string at = frames.Length == 0 ? "" : frames[0].Trim();
			foreach (string f in frames)
				if (f.Contains("/src/")) { if (f.Trim() != at) at += " <- " + f.Trim(); break; }
			Engine.errors.Add(e.GetType().Name + ": " + e.Message + " " + at);
			Engine.output.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + at);
		}
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>Player preferences, kept in the file "PlayerPrefs" of the working directory so they last between runs.</summary>
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs";
		static Dictionary<string, object> prefs;

		internal static void Reload() { prefs = null; }
		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split(new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						string v = p[2].Replace("\\n", "\n").Replace("\\\\", "\\");
						prefs[p[0]] = p[1] == "i" ? (object)int.Parse(v) : p[1] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
					}
				return prefs;
			}
		}
		static void Write()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Prefs)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString(System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				lines.Add(kv.Key + "\t" + type + "\t" + v.Replace("\\", "\\\\").Replace("\n", "\\n"));
			}
			File.WriteAllLines(file, lines);
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value; Write(); }
		public static void SetFloat(string key, float value) { Prefs[key] = value; Write(); }
		public static void SetString(string key, string value) { Prefs[key] = value ?? ""; Write(); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); Write(); }
		public static void DeleteAll() { Prefs.Clear(); Write(); }
		public static void Save() { Write(); }
	}
}
