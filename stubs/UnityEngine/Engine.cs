// Stand-in for the engine core behind UnityEngine: the object registry, message delivery by reflection, the coroutine
// and Invoke schedulers, Instantiate (copy of a GameObject tree), destruction at the end of the frame and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Engine
	{
		internal sealed class SceneData
		{
			public string name;
			public int buildIndex;
			public bool isLoaded;
			public int handle;
		}

		internal sealed class SceneEntry
		{
			public string name;
			public int buildIndex;
			public Action build;
		}

		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float repeat;
			public int frame;
			public bool cancelled;
		}

		static readonly List<GameObject> s_Roots = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
		static List<MonoBehaviour> s_AwakeQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> s_DelayedDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Object> s_Assets = new List<Object>();
		static readonly Dictionary<string, SceneEntry> s_ScenesByName = new Dictionary<string, SceneEntry>();
		static readonly Dictionary<int, SceneEntry> s_ScenesByIndex = new Dictionary<int, SceneEntry>();
		static readonly List<string[]> s_NativeMessages = new List<string[]>();
		static SceneEntry s_PendingLoad;
		static AsyncOperation s_PendingLoadOp;
		static int s_SceneHandles;
		static int s_Defer;
		internal static int s_BuildingPrefab;
		internal static SceneData s_ActiveScene;
		internal static SceneData s_DontDestroyScene;
		internal static bool s_Running;
		internal static bool s_QuitRequested;
		internal static bool s_InFixed;

		static Engine() { ResetState(); }

		internal static void ResetState()
		{
			// Objects left from before count as destroyed (no messages are sent).
			foreach (GameObject root in s_Roots)
				foreach (GameObject g in Subtree(root))
				{
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components) c.m_Destroyed = true;
				}
			foreach (MonoBehaviour b in s_Behaviours) b.m_Destroyed = true;
			foreach (Coroutine c in s_Coroutines) c.m_Done = true;
			foreach (Object o in s_Assets) o.m_Destroyed = true;
			s_Roots.Clear();
			s_Behaviours.Clear();
			s_StartQueue = new List<MonoBehaviour>();
			s_AwakeQueue = new List<MonoBehaviour>();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_PendingDestroy.Clear();
			s_DelayedDestroy.Clear();
			s_Assets.Clear();
			s_ScenesByName.Clear();
			s_ScenesByIndex.Clear();
			s_PendingLoad = null;
			s_PendingLoadOp = null;
			lock (s_NativeMessages) s_NativeMessages.Clear();
			s_Defer = 0;
			s_BuildingPrefab = 0;
			s_ActiveScene = new SceneData { name = "", buildIndex = -1, isLoaded = true, handle = ++s_SceneHandles };
			s_DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1, isLoaded = true, handle = ++s_SceneHandles };
			s_Running = false;
			s_QuitRequested = false;
			s_InFixed = false;
		}

		// ---- messages ----

		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		const BindingFlags kAll = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// A method of the script's class or its bases (any visibility) by name; argCount -1 takes 0 or 1 parameters.
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.AssemblyQualifiedName + "|" + name + "|" + argCount;
			MethodInfo found;
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue(key, out found)) return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				MethodInfo best = null;
				foreach (MethodInfo m in t.GetMethods(kAll))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (argCount >= 0 ? n == argCount : n <= 1)
					{
						if (best == null || n < best.GetParameters().Length) best = m;
					}
				}
				if (best != null) { found = best; break; }
			}
			lock (s_Methods) s_Methods[key] = found;
			return found;
		}

		internal static object Call(Object target, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(target, args);
				IEnumerator e = r as IEnumerator;
				MonoBehaviour mb = target as MonoBehaviour;
				if (e != null && mb != null) StartCoroutine(mb, e, null);
				return r;
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex, target);
			}
			catch (Exception ex)
			{
				Debug.LogException(ex, target);
			}
			return null;
		}

		internal static void Message(Object target, string name)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 0);
			if (m != null) Call(target, m, null);
		}

		static void Message(Object target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 1);
			if (m != null) { Call(target, m, new object[] { arg }); return; }
			m = FindMethod(target.GetType(), name, 0);
			if (m != null) Call(target, m, null);
		}

		static object[] Args(MethodInfo m, object value, bool hasValue)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return null;
			object v = hasValue ? value : null;
			Type pt = ps[0].ParameterType;
			if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
			return new object[] { v };
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!SendTo(go, name, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static bool SendTo(GameObject go, string name, object value, bool hasValue)
		{
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_Destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), name, -1);
				if (m == null) continue;
				found = true;
				Call(b, m, Args(m, value, hasValue));
			}
			return found;
		}

		internal static void SendMessageUpwards(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool found = false;
			for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
				found |= SendTo(t.m_GameObject, name, value, hasValue);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void BroadcastMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool found = false;
			foreach (GameObject g in Subtree(go))
				if (g.activeInHierarchy) found |= SendTo(g, name, value, hasValue);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + name + " has no receiver!");
		}

		internal static IEnumerator CallForEnumerator(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = FindMethod(b.GetType(), name, value != null ? 1 : 0) ?? FindMethod(b.GetType(), name, -1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			try
			{
				return (IEnumerator)m.Invoke(b, Args(m, value, value != null));
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex, b);
				return null;
			}
		}

		// ---- objects and components ----

		internal static void RegisterNewGameObject(GameObject go)
		{
			if (s_BuildingPrefab > 0) { go.m_IsPrefab = true; return; }
			go.m_Scene = s_ActiveScene;
			s_Roots.Add(go);
		}

		internal static Component AddComponent(GameObject go, Type type, bool log)
		{
			if (go == null) return null;
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				if (log) Debug.LogError("AddComponent with an invalid type: " + type);
				return null;
			}
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex, go);
				return null;
			}
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !go.m_IsPrefab) Register(b);
			return c;
		}

		static void Register(MonoBehaviour b)
		{
			if (b.m_Registered) return;
			b.m_Registered = true;
			s_Behaviours.Add(b);
			Refresh(b);
		}

		internal static T[] Cast<T>(Component[] src)
		{
			T[] r = new T[src.Length];
			for (int i = 0; i < src.Length; i++) r[i] = (T)(object)src[i];
			return r;
		}

		// Active flags from the object up to its root, ignoring whether the tree is a prefab.
		internal static bool ActiveChain(GameObject go)
		{
			for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
				if (!t.m_GameObject.m_ActiveSelf) return false;
			return true;
		}

		internal static void CollectComponents(GameObject go, Type type, List<Component> list, bool includeInactive, bool selfOnly, bool firstOnly = false)
		{
			if (selfOnly)
			{
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
				return;
			}
			if (!includeInactive && !ActiveChain(go)) return;
			CollectTree(go, type, list, includeInactive, firstOnly);
		}

		static bool CollectTree(GameObject go, Type type, List<Component> list, bool includeInactive, bool firstOnly)
		{
			if (!includeInactive && !go.m_ActiveSelf) return false;
			foreach (Component c in go.m_Components)
			{
				if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
				list.Add(c);
				if (firstOnly) return true;
			}
			foreach (Transform t in go.m_Transform.m_Children)
				if (CollectTree(t.m_GameObject, type, list, includeInactive, firstOnly)) return true;
			return false;
		}

		internal static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			AddSubtree(go, list);
			return list;
		}
		static void AddSubtree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform t in go.m_Transform.m_Children) AddSubtree(t.m_GameObject, list);
		}

		internal static List<GameObject> AllGameObjects(bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in s_Roots.ToArray())
				foreach (GameObject go in Subtree(root))
					if (!go.m_Destroyed && (includeInactive || go.activeInHierarchy)) list.Add(go);
			return list;
		}

		internal static int RootIndex(GameObject go) { return s_Roots.IndexOf(go); }

		// Live root objects of one scene, or of all loaded scenes when scene is null.
		internal static List<GameObject> Roots(SceneData scene)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in s_Roots)
				if (!go.m_Destroyed && (scene == null || go.m_Scene == scene)) list.Add(go);
			return list;
		}

		internal static SceneData SceneOf(GameObject go)
		{
			GameObject root = go.m_Transform.root.m_GameObject;
			return root.m_IsPrefab ? null : root.m_Scene;
		}

		internal static void Reparent(Transform t, Transform newParent)
		{
			GameObject go = t.m_GameObject;
			SceneData scene = SceneOf(go);
			if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
			else s_Roots.Remove(go);
			t.m_Parent = newParent;
			if (newParent != null)
			{
				newParent.m_Children.Add(t);
				// Unity refuses to reparent a transform that belongs to a prefab asset and logs an
				// error, while here the template tree is turned into scene objects instead.
				if (go.m_IsPrefab && !newParent.m_GameObject.m_IsPrefab)
				{
					// A template object moved into a scene becomes a scene object.
					foreach (GameObject g in Subtree(go))
					{
						g.m_IsPrefab = false;
						foreach (Component c in g.m_Components.ToArray())
							if (c is MonoBehaviour mb && !mb.m_Registered) { mb.m_Registered = true; s_Behaviours.Add(mb); }
					}
				}
			}
			else if (!go.m_IsPrefab)
			{
				go.m_Scene = scene ?? s_ActiveScene;
				s_Roots.Add(go);
			}
			RefreshTree(go);
		}

		internal static void RefreshTree(GameObject go)
		{
			if (go.m_IsPrefab || go.m_Destroyed) return;
			foreach (GameObject g in Subtree(go))
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null) Refresh(b);
				}
		}

		// Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object's active state and enabled flag.
		internal static void Refresh(MonoBehaviour b)
		{
			if (!b.m_Registered || b.m_Destroyed) return;
			GameObject go = b.m_GameObject;
			bool active = go.activeInHierarchy;
			if (active && !b.m_Awoken)
			{
				if (s_Defer > 0) { s_AwakeQueue.Add(b); return; }
				b.m_Awoken = true;
				Message(b, "Awake");
				if (b.m_Destroyed) return;
				active = go.activeInHierarchy;
			}
			bool want = active && b.m_Enabled && b.m_Awoken;
			if (want && !b.m_EnabledState)
			{
				b.m_EnabledState = true;
				if (!b.m_Started && !b.m_StartQueued) { b.m_StartQueued = true; s_StartQueue.Add(b); }
				Message(b, "OnEnable");
			}
			else if (!want && b.m_EnabledState)
			{
				b.m_EnabledState = false;
				Message(b, "OnDisable");
			}
			if (!active && b.m_Coroutines.Count > 0) StopCoroutines(b, c => true);
		}

		static void FlushAwake()
		{
			while (s_Defer == 0 && s_AwakeQueue.Count > 0)
			{
				List<MonoBehaviour> list = s_AwakeQueue;
				s_AwakeQueue = new List<MonoBehaviour>();
				foreach (MonoBehaviour b in list) Refresh(b);
			}
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).m_GameObject;
			if (go == null || go.m_Destroyed) return;
			GameObject root = go.m_Transform.root.m_GameObject;
			if (!root.m_IsPrefab) root.m_Scene = s_DontDestroyScene;
		}

		internal static Object[] FindObjects(Type type, bool includeInactive, bool firstOnly)
		{
			List<Object> list = new List<Object>();
			if (typeof(GameObject).IsAssignableFrom(type))
			{
				foreach (GameObject go in AllGameObjects(includeInactive))
				{
					list.Add(go);
					if (firstOnly) break;
				}
			}
			else if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
			{
				foreach (GameObject go in AllGameObjects(includeInactive))
				{
					foreach (Component c in go.m_Components)
						if (!c.m_Destroyed && type.IsInstanceOfType(c)) { list.Add(c); if (firstOnly) return list.ToArray(); }
				}
			}
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				foreach (Object o in s_Assets)
					if (!o.m_Destroyed && type.IsInstanceOfType(o)) { list.Add(o); if (firstOnly) break; }
			}
			return list.ToArray();
		}

		internal static GameObject FindGameObject(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in AllGameObjects(false))
					if (go.m_Name == name) return go;
				return null;
			}
			bool rootOnly = name[0] == '/';
			string path = name.Trim('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? "" : path.Substring(slash + 1);
			foreach (GameObject go in AllGameObjects(false))
			{
				if (go.m_Name != first || (rootOnly && go.m_Transform.m_Parent != null)) continue;
				Transform t = rest.Length > 0 ? go.m_Transform.Find(rest) : go.m_Transform;
				if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
			}
			return null;
		}

		// ---- destruction ----

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			if (t > 0f) s_DelayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else if (!s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			Component c = obj as Component;
			if (c != null)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) Teardown(b);
				c.m_Destroyed = true;
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
				return;
			}
			if (obj is ScriptableObject)
			{
				Message(obj, "OnDisable");
				Message(obj, "OnDestroy");
			}
			obj.m_Destroyed = true;
			s_Assets.Remove(obj);
		}

		// An enabled behaviour is marked disabled and told so.
		static void Disable(MonoBehaviour b)
		{
			if (b.m_EnabledState) { b.m_EnabledState = false; Message(b, "OnDisable"); }
		}

		static void Teardown(MonoBehaviour b)
		{
			Disable(b);
			StopCoroutines(b, c => true);
			CancelInvoke(b, null);
			if (b.m_Awoken && !b.m_Destroyed)
			{
				b.m_Destroyed = true;
				Message(b, "OnDestroy");
			}
			b.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> tree = Subtree(go);
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components)
					if (c is MonoBehaviour b && !b.m_Destroyed) behaviours.Add(b);
			foreach (MonoBehaviour b in behaviours)
				Disable(b);
			foreach (MonoBehaviour b in behaviours)
			{
				StopCoroutines(b, c => true);
				CancelInvoke(b, null);
			}
			foreach (MonoBehaviour b in behaviours)
			{
				bool awoken = b.m_Awoken && !b.m_Destroyed;
				b.m_Destroyed = true;
				if (awoken) Message(b, "OnDestroy");
			}
			if (go.m_Destroyed) return;
			Transform t = go.m_Transform;
			if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
			else s_Roots.Remove(go);
			foreach (GameObject g in Subtree(go))
			{
				g.m_Destroyed = true;
				s_Roots.Remove(g);
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
			}
		}

		static void ProcessDestroys()
		{
			for (int i = 0; i < s_DelayedDestroy.Count; i++)
			{
				if (s_DelayedDestroy[i].Value > Time.time) continue;
				Object o = s_DelayedDestroy[i].Key;
				s_DelayedDestroy.RemoveAt(i--);
				if (!s_PendingDestroy.Contains(o)) s_PendingDestroy.Add(o);
			}
			int guard = 0;
			while (s_PendingDestroy.Count > 0 && guard++ < 100)
			{
				Object[] list = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component) srcGo = ((Component)original).m_GameObject;
			if (srcGo == null)
			{
				Object copy;
				if (original is ScriptableObject)
				{
					copy = (Object)Activator.CreateInstance(original.GetType(), true);
					CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
					s_Assets.Add(copy);
				}
				else copy = original.CloneAsset();
				copy.m_Name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			s_Defer++;
			try
			{
				root = CloneTree(srcGo, map);
				foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
				{
					Component src = kv.Key as Component;
					if (src == null || src is Transform) continue;
					CopyFields(src, kv.Value, map, 0);
					if (src is Behaviour) ((Behaviour)kv.Value).m_Enabled = ((Behaviour)src).m_Enabled;
				}
				root.m_Name = srcGo.m_Name + "(Clone)";
				Transform rt = root.m_Transform, st = srcGo.m_Transform;
				if (parent != null)
				{
					Reparent(rt, parent);
					if (position.HasValue) { rt.position = position.Value; rt.rotation = rotation.Value; }
					else if (worldStays) { rt.position = st.position; rt.rotation = st.rotation; }
				}
				else if (position.HasValue)
				{
					rt.m_LocalPosition = position.Value;
					rt.m_LocalRotation = rotation.Value;
				}
				else
				{
					rt.m_LocalPosition = st.position;
					rt.m_LocalRotation = st.rotation;
				}
			}
			finally
			{
				s_Defer--;
			}
			FlushAwake();
			if (original is GameObject) return root;
			object mapped;
			return map.TryGetValue(original, out mapped) ? (Object)mapped : null;
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.m_Name);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.m_Tag = src.m_Tag;
			dst.m_Layer = src.m_Layer;
			Transform dt = dst.m_Transform, st = src.m_Transform;
			dt.m_LocalPosition = st.m_LocalPosition;
			dt.m_LocalRotation = st.m_LocalRotation;
			dt.m_LocalScale = st.m_LocalScale;
			map[src] = dst;
			map[st] = dt;
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component nc = AddComponent(dst, c.GetType(), true);
				if (nc != null) map[c] = nc;
			}
			foreach (Transform child in st.m_Children.ToArray())
			{
				GameObject cc = CloneTree(child.m_GameObject, map);
				Reparent(cc.m_Transform, dt);
			}
			return dst;
		}

		static readonly Dictionary<Type, FieldInfo[]> s_CopyFields = new Dictionary<Type, FieldInfo[]>();

		// Fields Instantiate copies: the serialized ones (public or [SerializeField], of a serializable type) of
		// scripts, and all but [NonSerialized] ones of the engine's own classes.
		static FieldInfo[] GetCopyFields(Type type)
		{
			FieldInfo[] result;
			if (s_CopyFields.TryGetValue(type, out result)) return result;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
				foreach (FieldInfo f in t.GetFields(kAll))
				{
					if (f.IsStatic || f.IsLiteral || f.IsNotSerialized) continue;
					if (engine) { list.Add(f); continue; }
					if (f.IsInitOnly) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!IsSerializable(f.FieldType, 0)) continue;
					list.Add(f);
				}
			}
			result = list.ToArray();
			s_CopyFields[type] = result;
			return result;
		}

		static bool IsSerializable(Type t, int depth)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return depth == 0 && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), 1);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return depth == 0 && IsSerializable(t.GetGenericArguments()[0], 1);
			if (t.IsInterface || t.IsAbstract || t.IsPointer || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal)) return true;
			if (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal)) return false;
			return t.GetCustomAttribute<SerializableAttribute>(false) != null;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in GetCopyFields(src.GetType()))
				f.SetValue(dst, CloneValue(f.GetValue(src), map, depth));
		}

		static object CloneValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			Object uo = v as Object;
			if (uo != null)
			{
				object m;
				return map.TryGetValue(uo, out m) ? m : uo;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			// A script's [Serializable] struct is copied field by field, so the references it holds are remapped too.
			if (t.IsValueType && (t.Namespace ?? "").StartsWith("UnityEngine", StringComparison.Ordinal)) return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map, depth), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v) nl.Add(CloneValue(o, map, depth));
				return nl;
			}
			if (!IsSerializable(t, 1) || depth > 7) return v;
			object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (b.m_Destroyed || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { m_Owner = b, m_Root = routine, m_MethodName = methodName };
			c.m_Stack.Push(routine);
			b.m_Coroutines.Add(c);
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.m_Wait = null;
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex, c.m_Owner);
					Finish(c);
					return;
				}
				if (c.m_Done) return;
				if (!more)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0)
					{
						Finish(c);
						// A coroutine that waits on this one goes on at once.
						foreach (Coroutine w in s_Coroutines.ToArray())
							if (!w.m_Done && w.m_Wait == (object)c) Advance(w);
						return;
					}
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { c.m_Stack.Push(nested); continue; }
				c.m_Wait = y;
				c.m_YieldFrame = Time.frameCount;
				WaitForSeconds ws = y as WaitForSeconds;
				if (ws != null) c.m_ResumeTime = Time.time + ws.m_Seconds;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			c.m_Stack.Clear();
			c.m_Wait = null;
			if (c.m_Owner != null) c.m_Owner.m_Coroutines.Remove(c);
		}

		internal static void StopCoroutines(MonoBehaviour b, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in b.m_Coroutines.ToArray())
				if (!c.m_Done && match(c)) Finish(c);
		}

		enum Phase { Fixed, Update, EndOfFrame }

		static void ResumeCoroutines(Phase phase)
		{
			Coroutine[] list = s_Coroutines.ToArray();
			int frame = Time.frameCount;
			foreach (Coroutine c in list)
			{
				if (c.m_Done) continue;
				object w = c.m_Wait;
				bool ready;
				if (w is WaitForFixedUpdate) ready = phase == Phase.Fixed;
				else if (w is WaitForEndOfFrame) ready = phase == Phase.EndOfFrame;
				else if (phase != Phase.Update || frame <= c.m_YieldFrame) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= c.m_ResumeTime;
				else if (w is Coroutine) ready = ((Coroutine)w).m_Done;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else if (w is WWW) ready = ((WWW)w).isDone;
				else ready = true;
				if (ready) Advance(c);
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour b, string method, float delay, float repeat)
		{
			if (FindMethod(b.GetType(), method, 0) == null)
			{
				Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			s_Invokes.Add(new InvokeEntry { owner = b, method = method, time = Time.time + delay, repeat = repeat, frame = Time.frameCount });
		}

		internal static void CancelInvoke(MonoBehaviour b, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (e.owner == (object)b && (method == null || e.method == method)) e.cancelled = true;
			s_Invokes.RemoveAll(e => e.cancelled);
		}

		internal static bool IsInvoking(MonoBehaviour b, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (!e.cancelled && e.owner == (object)b && (method == null || e.method == method)) return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.cancelled) continue;
				if (e.owner.m_Destroyed) { e.cancelled = true; continue; }
				if (Time.time < e.time || Time.frameCount <= e.frame) continue;
				if (e.repeat > 0f) e.time += e.repeat;
				else e.cancelled = true;
				Message(e.owner, e.method);
			}
			s_Invokes.RemoveAll(e => e.cancelled);
		}

		// ---- scenes ----

		internal static void RegisterScene(string name, int buildIndex, Action build)
		{
			SceneEntry e = new SceneEntry { name = name, buildIndex = buildIndex, build = build };
			s_ScenesByName[name] = e;
			if (buildIndex >= 0) s_ScenesByIndex[buildIndex] = e;
		}

		internal static SceneEntry FindScene(string name)
		{
			SceneEntry e;
			if (name != null && s_ScenesByName.TryGetValue(name, out e)) return e;
			if (name != null && name.IndexOf('/') >= 0)
			{
				string shortName = System.IO.Path.GetFileNameWithoutExtension(name);
				if (s_ScenesByName.TryGetValue(shortName, out e)) return e;
			}
			return null;
		}

		internal static SceneEntry FindScene(int index)
		{
			SceneEntry e;
			return s_ScenesByIndex.TryGetValue(index, out e) ? e : null;
		}


		internal static bool RequestLoad(SceneEntry e, AsyncOperation op, string what)
		{
			if (e == null)
			{
				Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return false;
			}
			s_PendingLoad = e;
			s_PendingLoadOp = op;
			return true;
		}

		static void ProcessSceneLoad()
		{
			if (s_PendingLoad == null) return;
			AsyncOperation op = s_PendingLoadOp;
			if (op != null)
			{
				// A load started through an AsyncOperation always takes at least three frames
				// here, with progress going 0.3, 0.6, 0.9 and holding at 0.9 while
				// allowSceneActivation is false; in Unity the wait depends on the real loading
				// work, though progress also stops at 0.9 until activation is allowed.
				op.m_Frames++;
				op.m_Progress = Mathf.Min(0.9f, op.m_Frames * 0.3f);
				if (op.m_Frames < 3 || !op.allowSceneActivation) return;
			}
			SceneEntry e = s_PendingLoad;
			s_PendingLoad = null;
			s_PendingLoadOp = null;
			LoadSceneNow(e, true);
			if (op != null) { op.m_Progress = 1f; op.m_IsDone = true; }
		}

		internal static void LoadSceneNow(SceneEntry e, bool sendLevelLoaded)
		{
			foreach (GameObject root in s_Roots.ToArray())
				if (root.m_Scene != s_DontDestroyScene) DestroyNow(root);
			s_ActiveScene.isLoaded = false;
			s_ActiveScene = new SceneData { name = e.name, buildIndex = e.buildIndex, isLoaded = true, handle = ++s_SceneHandles };
			Time.s_LevelLoadTime = Time.time;
			s_Defer++;
			try
			{
				if (e.build != null) e.build();
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
			finally
			{
				s_Defer--;
			}
			FlushAwake();
			if (!sendLevelLoaded) return;
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken && b.m_GameObject.activeInHierarchy)
					Message(b, "OnLevelWasLoaded", e.buildIndex);
		}

		// ---- messages from the native side (UnitySendMessage) ----

		// Any thread; delivered at the start of the next frame.
		internal static void QueueNativeMessage(string objectName, string methodName, string message)
		{
			lock (s_NativeMessages) s_NativeMessages.Add(new string[] { objectName, methodName, message });
		}

		static void DeliverNativeMessages()
		{
			string[][] list;
			lock (s_NativeMessages)
			{
				if (s_NativeMessages.Count == 0) return;
				list = s_NativeMessages.ToArray();
				s_NativeMessages.Clear();
			}
			foreach (string[] m in list)
			{
				GameObject go = FindGameObject(m[0]);
				if (go == null) Debug.Log("UnitySendMessage: object " + m[0] + " not found!");
				else SendMessage(go, m[1], m[2], true, SendMessageOptions.DontRequireReceiver);
			}
		}

		// ---- the frame ----

		static void CallAll(string message)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (!b.m_EnabledState || !b.m_Started || b.m_Destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), message, 0);
				if (m != null) Call(b, m, null);
			}
		}

		internal static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken && b.m_GameObject.activeInHierarchy) Message(b, message, arg);
		}

		static void RunStarts()
		{
			int guard = 0;
			while (s_StartQueue.Count > 0 && guard++ < 100)
			{
				List<MonoBehaviour> list = s_StartQueue;
				s_StartQueue = new List<MonoBehaviour>();
				foreach (MonoBehaviour b in list)
				{
					b.m_StartQueued = false;
					if (b.m_Destroyed || b.m_Started || !b.m_EnabledState) continue;
					b.m_Started = true;
					Message(b, "Start");
				}
			}
		}

		internal static void Frame()
		{
			if (!s_Running) return;
			Time.BeginFrame();
			Input.BeginFrame();
			DeliverNativeMessages();
			RunStarts();
			int fixedSteps = 0;
			// At most ten FixedUpdate steps run per frame here, while Unity limits catch-up
			// through Time.maximumDeltaTime; for example, with fixedDeltaTime 0.02 and a 0.5 s
			// frame, ten steps cover 0.2 s and the check after the loop drops the remaining 0.3 s.
			while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.time && fixedSteps++ < 10)
			{
				Time.s_FixedTime += Time.fixedDeltaTime;
				s_InFixed = true;
				try
				{
					CallAll("FixedUpdate");
					ResumeCoroutines(Phase.Fixed);
				}
				finally
				{
					s_InFixed = false;
				}
			}
			if (Time.s_FixedTime + Time.fixedDeltaTime <= Time.time) Time.s_FixedTime = Time.time;
			CallAll("Update");
			ResumeCoroutines(Phase.Update);
			RunInvokes();
			RunStarts();
			CallAll("LateUpdate");
			ResumeCoroutines(Phase.EndOfFrame);
			ProcessDestroys();
			ProcessSceneLoad();
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Coroutines.RemoveAll(c => c.m_Done);
			if (s_QuitRequested) Shutdown();
		}

		internal static void Shutdown()
		{
			SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			// Every behaviour is disabled before any is destroyed, as within one object's tree.
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				Disable(b);
			foreach (GameObject root in s_Roots.ToArray()) DestroyNow(root);
			s_Running = false;
		}
	}
}
