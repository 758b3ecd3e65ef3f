/*
 * Passes log text to CLogFile.WriteLog through a singleton component. The error variant also
 * prints the text to the Unity console, but only in debug builds.
 */
using UnityEngine;

namespace SRNet
{
    public class LogWrite : MonoSingleton<LogWrite>
    {
        public void SendLogMessage(string szLog)
        {
            CLogFile.WriteLog(szLog);
        }
        public void SendLogErrorMessage(string szLog)
        {
            if (Debug.isDebugBuild)
                Debug.LogError(szLog);
            CLogFile.WriteLog(szLog);
        }
    }
}
