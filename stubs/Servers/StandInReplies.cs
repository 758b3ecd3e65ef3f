// Part of the stand-in servers (account, channel, login, game and chat servers): builds the plain form of any reply
// type the project's proxies send, so that the project's marshalers never meet a null list, string or nested record.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

internal static class StandInReplies
{
	private const int MaxDepth = 8;

	// A new reply: every field filled, the result code "success" (1), paged lists on page 0 of 1.
	public static object Create(Type type)
	{
		object value = NewInstance(type);
		if (value == null)
			return null;
		foreach (FieldInfo f in Fields(type))
		{
			if (IsResultField(f))
				f.SetValue(value, Convert.ChangeType(1, f.FieldType));
			else if (f.FieldType == typeof(int) && (f.Name == "iPageMaxCnt" || f.Name == "iPageMaxCount" || f.Name == "iMaxPage"))
				f.SetValue(value, 1);
		}
		return Complete(value, type, 0);
	}

	// Fills every null string, collection and nested record of value (also inside list elements); returns the value
	// (a boxed struct comes back as the changed box).
	public static object Complete(object value, Type type, int depth)
	{
		if (value == null)
			value = NewInstance(type);
		if (value == null || depth > MaxDepth)
			return value;
		if (type == typeof(string))
			return value;
		if (IsList(type))
		{
			IList list = (IList)value;
			Type item = type.GetGenericArguments()[0];
			if (NeedsCompleting(item))
				for (int i = 0; i < list.Count; i++)
					list[i] = Complete(list[i], item, depth + 1);
			return list;
		}
		if (type.IsArray || typeof(IEnumerable).IsAssignableFrom(type))
			return value;
		foreach (FieldInfo f in Fields(type))
		{
			if (!NeedsCompleting(f.FieldType))
				continue;
			object v = f.GetValue(value);
			object done = Complete(v, f.FieldType, depth + 1);
			if (!ReferenceEquals(v, done) || f.FieldType.IsValueType)
				f.SetValue(value, done);
		}
		return value;
	}

	// Copies every field of the request that the reply has too (same name and type): a reply repeats what was asked.
	public static void Echo(object request, object reply)
	{
		if (request == null || reply == null)
			return;
		foreach (FieldInfo rf in Fields(reply.GetType()))
		{
			if (IsResultField(rf))
				continue;
			FieldInfo qf = request.GetType().GetField(rf.Name, BindingFlags.Public | BindingFlags.Instance);
			if (qf != null && qf.FieldType == rf.FieldType && !qf.IsInitOnly)
				rf.SetValue(reply, qf.GetValue(request));
		}
	}

	// Sets the result code field (byRet or iRet) of a reply; false when it has none.
	public static bool SetResult(object reply, int code)
	{
		foreach (FieldInfo f in Fields(reply.GetType()))
		{
			if (IsResultField(f))
			{
				f.SetValue(reply, Convert.ChangeType(code, f.FieldType));
				return true;
			}
		}
		return false;
	}

	// Sets a top-level field by name when the reply has one of that type.
	public static void SetField(object reply, string name, object value)
	{
		FieldInfo f = reply.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
		if (f != null && !f.IsInitOnly && f.FieldType == value.GetType())
			f.SetValue(reply, value);
	}

	private static bool IsResultField(FieldInfo f)
	{
		return (f.Name == "byRet" && f.FieldType == typeof(byte)) || (f.Name == "iRet" && f.FieldType == typeof(int));
	}

	private static IEnumerable<FieldInfo> Fields(Type type)
	{
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (!f.IsInitOnly && !f.IsLiteral)
				yield return f;
	}

	private static bool IsList(Type type)
	{
		return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
	}

	private static bool NeedsCompleting(Type type)
	{
		if (type.IsPrimitive || type.IsEnum || type.IsPointer || typeof(Delegate).IsAssignableFrom(type))
			return false;
		if (type == typeof(decimal) || type == typeof(DateTime) || Nullable.GetUnderlyingType(type) != null)
			return false;
		return true;
	}

	private static object NewInstance(Type type)
	{
		if (type == typeof(string))
			return string.Empty;
		if (type.IsArray)
			return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsValueType)
			return Activator.CreateInstance(type);
		if (type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type))
			return null;
		if (type.GetConstructor(Type.EmptyTypes) == null)
			return null;
		return Activator.CreateInstance(type);
	}
}
