// Stand-in for UnityEngine.ScriptableObject: a data object made with CreateInstance (Awake/OnEnable delivered).
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.m_Name = "";
			Engine.s_Assets.Add(so);
			Engine.Message(so, "Awake");
			Engine.Message(so, "OnEnable");
			return so;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
