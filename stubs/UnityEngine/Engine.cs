// Stand-in for the Unity engine's player loop. Engine is not part of the engine's API: it is the
// host's handle on the stand-in. It keeps the scene's objects, runs the frame (Awake, Start,
// FixedUpdate, physics, Update, coroutines, Invoke, LateUpdate, OnGUI, camera callbacks,
// destruction, level loading) and records what the scripts log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> levels = new Dictionary<int, KeyValuePair<string, Action>>();
		static int pendingLevel = -2;
		static string pendingLevelName;
		static bool inFrame, building;
		static float fixedAccumulator;

		/// <summary>Unscaled seconds a frame lasts; Time.deltaTime is this times Time.timeScale.</summary>
		public static float FrameTime = 0.02f;
		/// <summary>Every exception a script threw; the frame goes on, as the engine's did.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// <summary>Each level loaded, by index and name, in order.</summary>
		public static readonly List<KeyValuePair<int, string>> LoadedLevels = new List<KeyValuePair<int, string>>();
		/// <summary>The behaviour whose code runs now (the network peer follows it).</summary>
		public static MonoBehaviour Current { get; private set; }

		/// <summary>Empties the scene and puts every engine service back as it starts.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear();
			pendingAwake.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			levels.Clear();
			Coroutines.Clear();
			Exceptions.Clear();
			LoadedLevels.Clear();
			Debug.Messages.Clear();
			pendingLevel = -2;
			pendingLevelName = null;
			fixedAccumulator = 0f;
			FrameTime = 0.02f;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Screen.width = 1280;
			Screen.height = 720;
			PlayerPrefs.Reset();
			Application.Reset();
			Network.Reset();
			QualitySettings.currentLevel = QualityLevel.Good;
			RenderSettings.Reset();
			Physics.Reset();
			AudioListener.volume = 1f;
			// The generator always starts from seed 1 here, so every run repeats the same numbers;
			// Unity seeds it differently at each start.
			Random.InitState(1);
		}

		/// <summary>The scene builder for a level: Application.LoadLevel by index or name runs it.</summary>
		public static void RegisterLevel(int index, string name, Action build)
		{
			levels[index] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>Lays out a scene now, as LoadLevel does: Awake runs once the builder returns.</summary>
		public static void Build(Action build)
		{
			bool was = building;
			building = true;
			try { build(); }
			finally { building = was; }
			FlushAwake();
		}

		/// <summary>Takes an object and its children out of the scene: a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			MarkAsset(go);
			return go;
		}

		/// <summary>Runs frames.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Run(float seconds)
		{
			Step(Math.Max(1, (int)Math.Round(seconds / FrameTime)));
		}

		/// <summary>Runs frames until the condition holds, at most the given seconds; returns it.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds)
		{
			for (float t = 0; t < seconds; t += FrameTime)
			{
				if (condition()) return true;
				Frame();
			}
			return condition();
		}

		static void Frame()
		{
			inFrame = true;
			try
			{
				FlushAwake();
				Time.frameCount++;
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.time += Time.deltaTime;
				RunStarts();
				fixedAccumulator += Time.deltaTime;
				float frameDelta = Time.deltaTime;
				// Every accumulated fixed step runs here, with no cap; Unity limits how much time
				// one frame can feed to fixed steps through Time.maximumDeltaTime.
				while (fixedAccumulator >= Time.fixedDeltaTime - 1e-5f && Time.fixedDeltaTime > 0f)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Time.deltaTime = Time.fixedDeltaTime;
					CallAll("FixedUpdate");
					Physics.Simulate(Time.fixedDeltaTime);
					Coroutines.Run(true);
				}
				Time.deltaTime = frameDelta;
				RunStarts();
				CallAll("Update");
				// Audio time here advances by the scaled frame time, so a timeScale of 0 holds
				// every clip in place; in Unity, timeScale does not slow audio playback.
				foreach (GameObject go in Objects())
					foreach (Component c in go.components.ToArray())
						if (c is Animation) ((Animation)c).Advance(Time.deltaTime);
						else if (c is AudioSource) ((AudioSource)c).Advance(Time.deltaTime);
				Coroutines.Run(false);
				RunInvokes();
				CallAll("LateUpdate");
				GUI.BeginFrame();
				// OnGUI runs once per frame here; Unity calls it several times a frame, once for
				// each GUI event such as layout, repaint and input.
				CallAll("OnGUI");
				GUI.EndFrame();
				foreach (Camera cam in Camera.allCameras)
				{
					foreach (Component c in cam.gameObject.components.ToArray())
						if (c is MonoBehaviour) CallIf((MonoBehaviour)c, "OnPreRender");
					foreach (Component c in cam.gameObject.components.ToArray())
						if (c is MonoBehaviour) CallIf((MonoBehaviour)c, "OnPostRender");
				}
				RunDestroys();
				LoadPendingLevel();
				Network.Deliver();
				Input.EndFrame();
			}
			finally { inFrame = false; }
		}

		// ---- the scene ----

		internal static void Register(GameObject go) { objects.Add(go); }

		/// <summary>The live objects of the scene, prefabs left out.</summary>
		public static List<GameObject> Objects()
		{
			return objects.FindAll(o => !o.destroyed && !o.isAsset);
		}

		internal static void MarkAsset(GameObject go)
		{
			go.isAsset = true;
			foreach (Transform c in go.transform.children) MarkAsset(c.gameObject);
		}

		// ---- calling scripts ----

		static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Callback(Type type, string name)
		{
			MethodInfo m;
			if (callbacks.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			callbacks[(type, name)] = m;
			return m;
		}

		/// <summary>Runs a script's code as the engine did: an exception is logged and the frame goes on.</summary>
		internal static object Call(MonoBehaviour b, Func<object> f)
		{
			MonoBehaviour was = Current;
			Current = b;
			try { return f(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Exceptions.Add(e);
				Debug.Messages.Add("Exception: " + e.GetType().Name + ": " + e.Message + " (" + (b == null || b.destroyed ? "?" : b.GetType().Name) + ")\n" + e.StackTrace);
				return null;
			}
			finally { Current = was; }
		}

		/// <summary>Calls a callback with no parameters if the behaviour has it; a coroutine result starts.</summary>
		internal static bool CallIf(MonoBehaviour b, string name)
		{
			MethodInfo m = Callback(b.GetType(), name);
			if (m == null) return false;
			object r = Call(b, () => m.Invoke(b, null));
			if (r is IEnumerator && !b.destroyed) Coroutines.Start(b, (IEnumerator)r, name);
			return true;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			}
			return list;
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && !b.gameObject.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.started)
				{
					if (name == "OnGUI") GUI.layoutY = 0f;
					CallIf(b, name);
				}
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (!Live(b) || b.started) continue;
					b.started = true;
					any = true;
					CallIf(b, "Start");
				}
				if (!any) return;
			}
		}

		internal static void Created(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || c.gameObject.isAsset) return;
			if (!inFrame || building) pendingAwake.Add(b);
			else if (b.gameObject.activeInHierarchy) Awake(b);
		}

		/// <summary>Runs Awake and OnEnable for what the host laid out since the last frame.</summary>
		public static void FlushAwake()
		{
			while (pendingAwake.Count > 0)
			{
				MonoBehaviour[] list = pendingAwake.ToArray();
				pendingAwake.Clear();
				foreach (MonoBehaviour b in list)
					if (!b.destroyed && !b.gameObject.isAsset && b.gameObject.activeInHierarchy) Awake(b);
			}
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			CallIf(b, "Awake");
			if (b.enabled && !b.destroyed) CallIf(b, "OnEnable");
		}

		internal static void EnabledChanged(MonoBehaviour b, bool value)
		{
			if (!b.awoken || !b.gameObject.activeInHierarchy) return;
			CallIf(b, value ? "OnEnable" : "OnDisable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				if (nowActive)
				{
					if (!b.awoken) { if (!inFrame || building) pendingAwake.Add(b); else Awake(b); }
					else if (b.enabled) CallIf(b, "OnEnable");
				}
				else
				{
					if (b.awoken && b.enabled) CallIf(b, "OnDisable");
					Coroutines.Stop(b, null);
				}
			}
			foreach (Transform child in go.transform.Children())
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
		}

		// ---- Invoke ----

		class Invocation { public MonoBehaviour owner; public string name; public float time, repeat; }

		internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = b, name = name, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour b, string name)
		{
			invokes.RemoveAll(i => i.owner == b && (name == null || i.name == name));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner == null) { invokes.Remove(i); continue; }
				if (Time.time + 1e-5f < i.time || !invokes.Contains(i)) continue;
				if (i.repeat > 0f) i.time += i.repeat; else invokes.Remove(i);
				if (!CallIf(i.owner, i.name)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
			}
		}

		// ---- destruction ----

		internal static void QueueDestroy(Object obj, float t)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void RunDestroys()
		{
			foreach (var e in destroyQueue.ToArray())
			{
				if (Time.time + 1e-5f < e.Value) continue;
				destroyQueue.Remove(e);
				if (e.Key is GameObject) Kill((GameObject)e.Key);
				else if (e.Key is Component) Kill((Component)e.Key);
				else if (e.Key != null) e.Key.destroyed = true;
			}
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.Children()) Kill(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (!(c is Transform)) Kill(c);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.transform.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Kill(Component c)
		{
			if (c.destroyed || c is Transform) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.awoken && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.isAsset) CallIf(b, "OnDisable");
				if (b.awoken) CallIf(b, "OnDestroy");
				Coroutines.Stop(b, null);
				CancelInvoke(b, null);
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		// ---- levels ----

		internal static void RequestLevel(int index, string name)
		{
			if (name == null)
				name = levels.ContainsKey(index) ? levels[index].Key : "";
			else
			{
				index = -1;
				foreach (var l in levels) if (l.Value.Key == name) index = l.Key;
			}
			pendingLevel = index;
			pendingLevelName = name;
		}

		internal static bool LevelPending { get { return pendingLevelName != null; } }

		static void LoadPendingLevel()
		{
			if (pendingLevelName == null) return;
			int index = pendingLevel;
			string name = pendingLevelName;
			pendingLevelName = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.isAsset && go.transform.parent == null && !go.keepOnLoad) Kill(go);
			destroyQueue.RemoveAll(e => e.Key == null);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			LoadedLevels.Add(new KeyValuePair<int, string>(index, name));
			KeyValuePair<string, Action> level;
			// A level with no registered builder still clears the scene, is recorded and gets
			// OnLevelWasLoaded, which leaves the scene empty. This includes a name that matched
			// nothing, which gives index -1. Unity logs an error and loads nothing for a level
			// missing from the build settings.
			if (index >= 0 && levels.TryGetValue(index, out level) && level.Value != null) Build(level.Value);
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b)) Messages.Invoke(b, "OnLevelWasLoaded", index, true);
		}
	}

	/// <summary>Instantiate: copies an object and its children with their components' field values;
	/// references inside the copy point into the copy.</summary>
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null)
			{
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = Copy(source, null, map, pairs);
			root.name = source.name + "(Clone)";
			Func<object, object> remap = null;
			remap = v => Remap(v, map, remap);
			foreach (var p in pairs)
			{
				if (p.Key is MonoBehaviour) CopyFields(p.Key, p.Value, remap);
				else p.Value.CopyFrom(p.Key, remap);
			}
			root.transform.position = position ?? source.transform.position;
			root.transform.rotation = rotation ?? source.transform.rotation;
			foreach (var p in pairs) Engine.Created(p.Value);
			if (original is GameObject) return root;
			return (Object)map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.networkPeer = source.networkPeer;
			go.activeSelfFlag = source.activeSelfFlag;
			map[source] = go;
			map[source.transform] = go.transform;
			pairs.Add(new KeyValuePair<Component, Component>(source.transform, go.transform));
			if (parent != null)
			{
				go.transform.SetParent(parent, false);
				go.transform.CopyFrom(source.transform, null);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				go.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static void CopyFields(Component from, Component to, Func<object, object> remap)
		{
			((Behaviour)to).CopyFrom(from, remap);
			for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (Serialized(f)) f.SetValue(to, remap(f.GetValue(from)));
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static object Remap(object v, Dictionary<object, object> map, Func<object, object> remap)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v.GetType().IsValueType) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(remap(a.GetValue(i)), i);
				return a;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				System.Collections.IList l = (System.Collections.IList)Activator.CreateInstance(type);
				foreach (object o in (System.Collections.IList)v) l.Add(remap(o));
				return l;
			}
			if (type.IsSerializable && type.GetConstructor(Type.EmptyTypes) != null)
			{
				object copy = Activator.CreateInstance(type);
				// Only the public fields of a nested object are copied here; Unity also copies its
				// private fields marked SerializeField, so in the copy those fields keep what the
				// parameterless constructor gives.
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (!f.IsInitOnly) f.SetValue(copy, remap(f.GetValue(v)));
				return copy;
			}
			// Any other object ends up shared by the original and the copy, for example an
			// instance of a class not marked Serializable. Unity does not serialize such a field,
			// so the copy keeps the value its own field initializer sets.
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, waitFixed;
		internal float waitUntil;
		internal int resumeFrame;
		internal Coroutine waitFor;
	}

	/// <summary>Coroutines: each runs to its first yield when started, then resumes as its yield says.</summary>
	internal static class Coroutines
	{
		static readonly List<Coroutine> all = new List<Coroutine>();

		internal static void Clear() { all.Clear(); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, method = method };
			co.stack.Push(routine);
			all.Add(co);
			Advance(co);
			return co;
		}

		internal static void Stop(MonoBehaviour owner, string method)
		{
			foreach (Coroutine co in all.ToArray())
				if (ReferenceEquals(co.owner, owner))
					if (method == null || co.method == method) { co.done = true; all.Remove(co); }
		}

		internal static void Run(bool fixedStep)
		{
			foreach (Coroutine co in all.ToArray())
			{
				if (co.done) { all.Remove(co); continue; }
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; all.Remove(co); continue; }
				if (co.waitFor != null) { if (!co.waitFor.done) continue; co.waitFor = null; }
				else if (fixedStep != co.waitFixed) continue;
				else if (co.waitFixed) { }
				else if (Time.frameCount < co.resumeFrame || Time.time + 1e-5f < co.waitUntil) continue;
				Advance(co);
			}
		}

		static void Advance(Coroutine co)
		{
			co.waitFixed = false;
			co.waitUntil = 0f;
			co.resumeFrame = 0;
			co.waitFor = null;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more = false;
				bool ok = Engine.Call(co.owner, () => { more = top.MoveNext(); return true; }) != null;
				if (!ok || co.done) { Finish(co); return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is Coroutine)
				{
					if (((Coroutine)y).done) continue;
					co.waitFor = (Coroutine)y;
					return;
				}
				if (y is WaitForSeconds) { co.waitUntil = Time.time + ((WaitForSeconds)y).seconds; co.resumeFrame = Time.frameCount + 1; return; }
				if (y is WaitForFixedUpdate) { co.waitFixed = true; return; }
				co.resumeFrame = Time.frameCount + 1;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			all.Remove(co);
		}
	}
}
