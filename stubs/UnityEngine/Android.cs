// Stand-in for UnityEngine.AndroidJavaObject / AndroidJavaClass: there is no Java side. Calls do nothing; typed calls
// and fields answer the type's default, a string answers "" and a Java object answers another inert stand-in.
// A stand-in registered for a Java class name (RegisterStandIn) answers the calls on that class and its objects instead,
// and com.unity3d.player.UnityPlayer.UnitySendMessage delivers its message to the named GameObject on the next frame,
// as the native side's messages arrive.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		// Answers a call on a Java class (or an object of it): the object called, the method name and the
		// arguments; the result is the call's answer (null: the type's default).
		public delegate object StandIn(AndroidJavaObject self, string methodName, object[] args);

		const string kUnityPlayer = "com.unity3d.player.UnityPlayer";
		static readonly Dictionary<string, StandIn> s_StandIns = new Dictionary<string, StandIn>();

		readonly string m_ClassName;

		public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

		// Lets a stand-in answer for the Java class className; null removes it.
		public static void RegisterStandIn(string className, StandIn standIn)
		{
			lock (s_StandIns)
			{
				if (standIn == null) s_StandIns.Remove(className);
				else s_StandIns[className] = standIn;
			}
		}

		object Invoke(string methodName, object[] args)
		{
			if (m_ClassName == kUnityPlayer && methodName == "UnitySendMessage" && args != null && args.Length == 3)
			{
				Engine.QueueNativeMessage(args[0] as string, args[1] as string, args[2] as string);
				return null;
			}
			StandIn standIn;
			lock (s_StandIns)
			{
				if (m_ClassName == null || !s_StandIns.TryGetValue(m_ClassName, out standIn)) return null;
			}
			return standIn(this, methodName, args ?? new object[0]);
		}

		T Answer<T>(string name, object[] args)
		{
			object r = Invoke(name, args);
			if (r is T) return (T)r;
			if (typeof(T) == typeof(string)) return (T)(object)"";
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(name);
			return default(T);
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public T Get<T>(string fieldName) { return Answer<T>(fieldName, null); }
		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, null); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
