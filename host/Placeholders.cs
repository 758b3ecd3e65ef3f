// What the editor put into scenes and prefabs, in blank form: children at paths, components, the serialized
// references a script reads (filled with blank objects of the right type) and buttons wired to their handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Placeholders
{
	const BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	const int kMaxDepth = 4;

	// How many elements a list or array field gets, by "Type.field"; others get one.
	static readonly Dictionary<string, int> s_ListCounts = new Dictionary<string, int>();

	// Fields left empty (the code fills or checks them itself), by "Type.field".
	static readonly HashSet<string> s_Skip = new HashSet<string>();

	public static void SetListCount(Type type, string field, int count) { s_ListCounts[type.Name + "." + field] = count; }
	public static void Skip(Type type, string field) { s_Skip.Add(type.Name + "." + field); }

	// What the editor added to a component of a type (or its subclasses) beyond its fields, run after each fill.
	static readonly Dictionary<Type, Action<Component>> s_After = new Dictionary<Type, Action<Component>>();

	public static void AfterFill(Type type, Action<Component> after)
	{
		Action<Component> before;
		if (s_After.TryGetValue(type, out before))
			s_After[type] = c => { before(c); after(c); };
		else
			s_After[type] = after;
	}

	// A component the code takes (GetComponent) from the object a serialized field of type names, or from the
	// child at path below it.
	public static void Extra(Type type, string field, Type component, string path = null)
	{
		AfterFill(type, c =>
		{
			object v = Get(c, field);
			GameObject go = v is GameObject ? (GameObject)v : v is Component ? ((Component)v).gameObject : null;
			if (go != null)
				Add(go, path, component);
		});
	}

	// ---- tree helpers ----

	// The child at a slash-separated path under go, made (active) where missing.
	public static GameObject Child(GameObject go, string path)
	{
		Transform t = go.transform;
		foreach (string part in path.Split('/'))
		{
			Transform next = null;
			for (int i = 0; i < t.childCount; i++)
				if (t.GetChild(i).name == part) { next = t.GetChild(i); break; }
			if (next == null)
			{
				GameObject c = new GameObject(part);
				c.layer = go.layer;
				c.transform.SetParent(t, false);
				next = c.transform;
			}
			t = next;
		}
		return t.gameObject;
	}

	// The component T on the child at path (path "" = go itself), added when missing.
	public static T Add<T>(GameObject go, string path) where T : Component
	{
		return (T)Add(go, path, typeof(T));
	}

	public static Component Add(GameObject go, string path, Type type)
	{
		GameObject target = string.IsNullOrEmpty(path) ? go : Child(go, path);
		Component c = target.GetComponent(type);
		return c != null ? c : target.AddComponent(type);
	}

	// A label with a starting text at path.
	public static UILabel Label(GameObject go, string path, string text = "")
	{
		UILabel l = Add<UILabel>(go, path);
		l.text = text;
		return l;
	}

	// A button at path (a collider and an NGUI button) whose click runs target.method (with args bound to its
	// parameters, as a serialized EventDelegate holds them).
	public static UIButton Button(GameObject go, string path, MonoBehaviour target, string method, params UnityEngine.Object[] args)
	{
		UIButton button = Touchable<UIButton>(go, path);
		if (target != null)
			button.onClick.Add(Delegate(target, method, args));
		return button;
	}

	// An object at path (with a collider) whose NGUI event trigger runs target.press when it is held and
	// target.release when it is let go (with args bound to their parameters, as serialized EventDelegates hold them).
	public static UIEventTrigger Hold(GameObject go, string path, MonoBehaviour target, string press, string release, params UnityEngine.Object[] args)
	{
		UIEventTrigger trigger = Touchable<UIEventTrigger>(go, path);
		if (press != null)
			trigger.onPress.Add(Delegate(target, press, args));
		if (release != null)
			trigger.onRelease.Add(Delegate(target, release, args));
		return trigger;
	}

	// The component T on the object at path, which gets a collider (so that a touch finds it) where it has none.
	static T Touchable<T>(GameObject go, string path) where T : Component
	{
		GameObject t = string.IsNullOrEmpty(path) ? go : Child(go, path);
		if (t.GetComponent<Collider>() == null)
			t.AddComponent<BoxCollider>();
		return Add<T>(t, "");
	}

	static EventDelegate Delegate(MonoBehaviour target, string method, UnityEngine.Object[] args)
	{
		EventDelegate d = new EventDelegate(target, method);
		for (int i = 0; i < args.Length && i < d.parameters.Length; i++)
			d.parameters[i].obj = args[i];
		return d;
	}

	// ---- fields ----

	static FieldInfo FindField(Type type, string name)
	{
		for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, kFields);
			if (f != null)
				return f;
		}
		throw new MissingFieldException(type.Name, name);
	}

	public static void Set(object target, string field, object value)
	{
		FindField(target.GetType(), field).SetValue(target, value);
	}

	public static object Get(object target, string field)
	{
		return FindField(target.GetType(), field).GetValue(target);
	}

	// The fields the editor serializes: public or [SerializeField], not static, readonly or [NonSerialized].
	static List<FieldInfo> SerializedFields(Type type)
	{
		List<FieldInfo> list = new List<FieldInfo>();
		Stack<Type> chain = new Stack<Type>();
		for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			chain.Push(t);
		foreach (Type t in chain)
			foreach (FieldInfo f in t.GetFields(kFields))
			{
				if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
					continue;
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
					continue;
				list.Add(f);
			}
		return list;
	}

	static bool IsGameType(Type t)
	{
		return t.Assembly == typeof(CachingMonoBehaviour).Assembly;
	}

	static bool IsObjectType(Type t)
	{
		return typeof(GameObject) == t || typeof(Component).IsAssignableFrom(t);
	}

	// Widgets and inputs are each their own object; other components (panels, cameras, the game's scripts) that a
	// script names are usually the one on its own object or a parent.
	static bool IsOwnObjectType(Type t)
	{
		return typeof(UIWidget).IsAssignableFrom(t) || typeof(UIButtonColor).IsAssignableFrom(t) || t == typeof(UIInput)
			|| t == typeof(UIToggle) || typeof(UIProgressBar).IsAssignableFrom(t) || t == typeof(UIEventListener)
			|| typeof(Collider).IsAssignableFrom(t) || typeof(UITweener).IsAssignableFrom(t) || t == typeof(Transform);
	}

	static bool IsPlainSerializable(Type t)
	{
		if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t))
			return false;
		// The game's own records only: the libraries' (NGUI's EventDelegate...) are wiring, left as they are.
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) || !IsGameType(t))
			return false;
		return t.GetCustomAttribute<SerializableAttribute>(false) != null;
	}

	// Fills every empty serialized reference of the component with a blank object of the field's type (a child
	// named after the field), the game's scripts among them filled in turn; lists and arrays of references get
	// one element (or the count set with SetListCount); [Serializable] structs and classes get a child named after
	// the field holding their references.
	public static void Fill(Component c)
	{
		Fill(c, 0);
	}

	static void Fill(Component c, int depth)
	{
		if (c == null || depth > kMaxDepth)
			return;
		FillFields(c, c.GetType(), c.gameObject, null, depth);
		foreach (KeyValuePair<Type, Action<Component>> kv in s_After)
			if (kv.Key.IsInstanceOfType(c))
				kv.Value(c);
	}

	static void FillFields(object target, Type type, GameObject node, GameObject group, int depth)
	{
		bool groupGo = false, groupTr = false, groupClick = false;
		foreach (FieldInfo f in SerializedFields(type))
		{
			string key = f.DeclaringType.Name + "." + f.Name;
			if (s_Skip.Contains(key))
				continue;
			Type ft = f.FieldType;
			object value = f.GetValue(target);

			if (IsObjectType(ft))
			{
				if (value != null && !(value is UnityEngine.Object && (UnityEngine.Object)value == null))
					continue;
				// In a [Serializable] group, the first GameObject, Transform and button are the group's own object.
				GameObject at = null;
				if (group != null)
				{
					if (ft == typeof(GameObject) && !groupGo) { groupGo = true; at = group; }
					else if (ft == typeof(Transform) && !groupTr) { groupTr = true; at = group; }
					else if ((typeof(UIButton).IsAssignableFrom(ft) || ft == typeof(UIEventListener)) && !groupClick) { groupClick = true; at = group; }
				}
				object made = Make(node, ft, f.Name, at, depth);
				if (made != null)
					f.SetValue(target, made);
				continue;
			}

			Type elem = ElementType(ft);
			if (elem != null && (IsObjectType(elem) || IsPlainSerializable(elem)))
			{
				IList list = value as IList;
				if (list != null && list.Count > 0)
					continue;
				int count;
				if (!s_ListCounts.TryGetValue(key, out count))
					count = 1;
				List<object> items = new List<object>();
				for (int i = 0; i < count; i++)
				{
					object item;
					if (IsObjectType(elem))
						item = Make(node, elem, f.Name + "_" + i, null, depth);
					else
						item = MakeGroup(node, elem, f.Name + "_" + i, null, depth);
					items.Add(item);
				}
				if (ft.IsArray)
				{
					Array a = Array.CreateInstance(elem, items.Count);
					for (int i = 0; i < items.Count; i++)
						a.SetValue(items[i], i);
					f.SetValue(target, a);
				}
				else
				{
					if (list == null)
					{
						list = (IList)Activator.CreateInstance(ft);
						f.SetValue(target, list);
					}
					foreach (object item in items)
						list.Add(item);
				}
				continue;
			}

			if (IsPlainSerializable(ft) && depth < kMaxDepth)
				f.SetValue(target, MakeGroup(node, ft, f.Name, value, depth));
		}
	}

	static Type ElementType(Type t)
	{
		if (t.IsArray)
			return t.GetElementType();
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			return t.GetGenericArguments()[0];
		return null;
	}

	// A [Serializable] struct or class whose references live under a child named after the field.
	static object MakeGroup(GameObject node, Type type, string name, object value, int depth)
	{
		if (value == null)
			value = Activator.CreateInstance(type, true);
		GameObject group = Child(node, name);
		FillFields(value, type, group, group, depth + 1);
		return value;
	}

	// A blank object for a reference field: a GameObject, a Transform or a component named after the field.
	static object Make(GameObject node, Type type, string name, GameObject at, int depth)
	{
		if (type == typeof(GameObject))
			return at ?? Child(node, name);
		if (type == typeof(Transform))
			return (at ?? Child(node, name)).transform;
		if (type.IsAbstract)
			return null;
		if (at == null && !IsOwnObjectType(type))
		{
			for (Transform t = node.transform; t != null; t = t.parent)
			{
				Component near = t.gameObject.GetComponent(type);
				if (near != null)
					return near;
			}
		}
		GameObject go = at ?? Child(node, name);
		Component c = go.GetComponent(type) ?? go.AddComponent(type);
		if (c != null && IsGameType(type))
			Fill(c, depth + 1);
		return c;
	}
}
