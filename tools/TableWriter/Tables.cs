// Helpers of the table writer: rows are built as objects of the game's own types (their fields are mostly readonly,
// as the table loader filled them, so they are set by name), and each table is written as the one object that
// InfoType.LoadFile deserializes from Resources/Tables/<name>.bytes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;

public static class Tables
{
	public static string OutDir;

	const BindingFlags c_Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	/// <summary>
	/// Writes Tables/&lt;name&gt;.bytes (name may hold folders, e.g. "Skill/Skill_Table") and prints its row count.
	/// </summary>
	public static void Save(string name, object table)
	{
		string path = Path.Combine(OutDir, name + ".bytes");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (FileStream fs = File.Create(path))
		{
			new BinaryFormatter().Serialize(fs, table);
		}
		ICollection coll = table as ICollection;
		Console.WriteLine("{0,-48} {1,4} rows", name, coll == null ? 1 : coll.Count);
	}

	/// <summary>
	/// Reads back a table written before (for the rows a later table adds to it).
	/// </summary>
	public static T Load<T>(string name)
	{
		using (FileStream fs = File.OpenRead(Path.Combine(OutDir, name + ".bytes")))
			return (T)new BinaryFormatter().Deserialize(fs);
	}

	/// <summary>
	/// Writes a text table (e.g. a CSV) as it is.
	/// </summary>
	public static void SaveText(string fileName, string text)
	{
		string path = Path.Combine(OutDir, fileName);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		Console.WriteLine("{0,-48} {1,4} lines", fileName, text.Split('\n').Length - 1);
	}

	/// <summary>
	/// A new T with the fields named by the properties of <paramref name="fields"/> set:
	/// Row&lt;Master_X&gt;(new { iPID = 1, strName = "X_1" }). T is made through its parameterless constructor, so
	/// its defaults stay; a type without one is made blank, as the deserializer makes it.
	/// </summary>
	public static T Row<T>(object fields = null)
	{
		return (T)Row(typeof(T), fields);
	}

	public static object Row(Type type, object fields = null)
	{
		object row = type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(type, true)
			: RuntimeHelpers.GetUninitializedObject(type);
		if (fields != null)
		{
			foreach (PropertyInfo prop in fields.GetType().GetProperties())
				Set(row, prop.Name, prop.GetValue(fields));
		}
		return row;
	}

	/// <summary>
	/// Sets a field (public or not, readonly or not, declared here or in a base class; an auto property by its
	/// name) and converts numbers to the field's type.
	/// </summary>
	public static void Set(object row, string name, object value)
	{
		FieldInfo field = FindField(row.GetType(), name);
		if (field == null)
			throw new ArgumentException(string.Format("{0} has no field {1}", row.GetType().FullName, name));
		field.SetValue(row, Convert(value, field.FieldType));
	}

	static FieldInfo FindField(Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, c_Fields) ?? t.GetField("<" + name + ">k__BackingField", c_Fields);
			if (f != null)
				return f;
		}
		return null;
	}

	static object Convert(object value, Type to)
	{
		if (value == null || to.IsInstanceOfType(value))
			return value;
		if (to.IsEnum)
			return Enum.ToObject(to, value);
		return System.Convert.ChangeType(value, to);
	}

	/// <summary>
	/// A nested type that is not public, e.g. Nested(typeof(Info_Sound), "Master_SoundRaw").
	/// </summary>
	public static Type Nested(Type outer, string name)
	{
		Type t = outer.GetNestedType(name, BindingFlags.Public | BindingFlags.NonPublic);
		if (t == null)
			throw new ArgumentException(outer.FullName + " has no nested type " + name);
		return t;
	}

	/// <summary>
	/// A Dictionary&lt;key, value&gt; of types named at run time (for rows of types that are not public).
	/// </summary>
	public static IDictionary Dic(Type key, Type value)
	{
		return (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(key, value));
	}

	/// <summary>
	/// A dictionary keyed by the value that <paramref name="key"/> reads from each row.
	/// </summary>
	public static Dictionary<TKey, TRow> Dic<TKey, TRow>(Func<TRow, TKey> key, params TRow[] rows)
	{
		Dictionary<TKey, TRow> dic = new Dictionary<TKey, TRow>();
		foreach (TRow row in rows)
			dic.Add(key(row), row);
		return dic;
	}

	public static List<T> List<T>(params T[] rows)
	{
		return new List<T>(rows);
	}
}
