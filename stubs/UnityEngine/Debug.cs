// Stand-in for UnityEngine.Debug, LogType and StackTraceUtility: log lines go to standard error and to the
// Application log callbacks.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return Application.s_IsDebugBuild; } }

		public static void Log(object message) { Write(LogType.Log, message, null); }
		/// <summary>
		/// The context object is ignored here, in this and every other overload that takes one;
		/// Unity uses it to link the message to that object in the Editor.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
		public static void LogException(Exception exception) { LogException(exception, null); }
		public static void LogException(Exception exception, Object context)
		{
			Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message, ScriptFrames(exception.StackTrace));
		}

		// The stack without the reflection frames the engine loop calls scripts through.
		static string ScriptFrames(string stack)
		{
			if (string.IsNullOrEmpty(stack)) return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (string line in stack.Split('\n'))
			{
				if (line.Contains("System.Reflection.") || line.Contains("InvokeStub_")) continue;
				sb.Append(line.TrimEnd('\r')).Append('\n');
			}
			return sb.ToString().TrimEnd('\n');
		}

		static void Write(LogType type, object message, string stack)
		{
			string text = message == null ? "Null" : message.ToString();
			if (stack == null) stack = type != LogType.Log && Application.HasLogHandlers ? Environment.StackTrace : "";
			if (Application.s_LogToConsole)
			{
				string prefix = type == LogType.Log ? "" : type + ": ";
				lock (Console.Error) Console.Error.WriteLine(prefix + text);
				if (type == LogType.Exception && stack.Length > 0) lock (Console.Error) Console.Error.WriteLine(stack);
			}
			Application.RaiseLog(text, stack, type);
		}
	}

	public static class StackTraceUtility
	{
		public static string ExtractStackTrace() { return Environment.StackTrace; }
	}
}
