/*
 * Turns Error and Exception log entries into a popup and a prefilled crash-report mail while the
 * component is enabled. OnEnable installs ExeptionHandle as the log callback and OnDisable clears
 * it. Other log types fall through the switch untouched. Each report holds a header, a fixed
 * notice, the message and the stack trace.
 */
using UnityEngine;
using System;
using System.Text;

public class ExeptionHandler : MonoBehaviour {

	const string LOG_HEADER_EXEPTION	= "[Exeption!]";
	const string LOG_HEADER_ERROR		= "[Error!]";

	void OnEnable() {
		Application.RegisterLogCallback(ExeptionHandle);
	}

	void OnDisable() {
		Application.RegisterLogCallback(null);
	}

    private void ExeptionHandle(string log, string stackTrace, LogType type)
    {
    	switch(type){
    	case LogType.Exception:
			StringBuilder s_Exeption = new StringBuilder();
			s_Exeption.AppendFormat("{0}{1}\n{2}\n\n{3}", LOG_HEADER_EXEPTION, "Unexpected System Error!!", log, stackTrace);
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenLogBoxMsg(s_Exeption.ToString());
    		SendLog(s_Exeption.ToString());
			s_Exeption.Length = 0;
    		break;
    	
    	case LogType.Error:
			StringBuilder s_Error = new StringBuilder();
			s_Error.AppendFormat("{0}{1}\n{2}\n\n{3}", LOG_HEADER_ERROR, "Unexpected System Error!!", log, stackTrace);
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenLogBoxMsg(s_Error.ToString());
			SendLog(s_Error.ToString());
			s_Error.Length = 0;
    		break;
    	}
    }

    private void SendLog(string log)
    {
        string email = "mailto:crash-report@mail.example?subject={0}&body={1}";

        // EscapeURL encodes spaces as '+', which a mailto URL would keep literally, so each '+'
        // becomes %20: "a b" gives "a+b" and then "a%20b". The subject carries the current local
        // time.
        string subject = WWW.EscapeURL(string.Format("[{0}] SR Log", DateTime.Now)).Replace("+", "%20");
        string body = WWW.EscapeURL(string.Format("platform : {0}\r\nunity version : {1}\r\n{2}\r\n",
            Application.platform.ToString(), Application.unityVersion, log.ToString())).Replace("+", "%20");

        email = string.Format(email, subject, body);
        Application.OpenURL(email);
    }


}
