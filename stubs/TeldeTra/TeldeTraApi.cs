// Stand-in for the TeldeTra sign-in and payment SDK, the Java class com.zenvotor.teldetra.TeldeTraApi that the game
// reaches through AndroidJavaClass. It signs in nobody real: Login signs in a local guest whose id is kept in the data
// folder (a new id for a new folder), Logout answers logged out, Pay answers unpaid, EnterGame does nothing. Answers go
// back as the native side sends them: UnitySendMessage to the object named by SetUnityObjectName.
using System;
using System.IO;
using UnityEngine;

public static class TeldeTraApi
{
	public const string JavaClassName = "com.zenvotor.teldetra.TeldeTraApi";

	// SDK login type of a guest ("experience") account.
	const int kLoginTypeGuest = 4;

	static string s_UnityObjectName;

	// Makes AndroidJavaClass(JavaClassName) answer through this stand-in.
	public static void Install()
	{
		s_UnityObjectName = null;
		AndroidJavaObject.RegisterStandIn(JavaClassName, Answer);
	}

	static object Answer(AndroidJavaObject self, string methodName, object[] args)
	{
		switch (methodName)
		{
		case "GetInstance":
			return new AndroidJavaObject(JavaClassName);
		case "SetUnityObjectName":
			s_UnityObjectName = args.Length > 0 ? args[0] as string : null;
			break;
		case "Login":
			Send("LoginResult", "{\"loginSuccess\":\"success\",\"userId\":\"" + GuestId() + "\",\"loginType\":" + kLoginTypeGuest + "}");
			break;
		case "Logout":
			Send("LogoutResult", "success");
			break;
		case "Pay":
			Send("PayResult", "{\"status\":\"fail\",\"message\":\"payment is not available\",\"result\":\"\"}");
			break;
		}
		return null;
	}

	static void Send(string methodName, string message)
	{
		if (string.IsNullOrEmpty(s_UnityObjectName))
			return;
		new AndroidJavaClass("com.unity3d.player.UnityPlayer").CallStatic("UnitySendMessage", s_UnityObjectName, methodName, message);
	}

	// The guest id of this data folder, made on the first sign-in.
	static string GuestId()
	{
		string path = Path.Combine(Application.persistentDataPath, "teldetra_guest.txt");
		if (File.Exists(path))
		{
			string id = File.ReadAllText(path).Trim();
			if (id.Length > 0)
				return id;
		}
		string newId = "guest" + Guid.NewGuid().ToString("N").Substring(0, 16);
		File.WriteAllText(path, newId);
		return newId;
	}
}
