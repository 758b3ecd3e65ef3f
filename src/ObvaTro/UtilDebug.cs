/*
 * Provides a logging hook whose calls the compiler keeps only when DEBUG or UNITY_EDITOR is
 * defined.
 */
using UnityEngine;
using System.Diagnostics;

namespace ObvaTro
{
    public static class UtilDebug
    {
        [Conditional ("DEBUG"), Conditional("UNITY_EDITOR")]
        public static void LogObject(object logObject)
        {
        }

    }

}
