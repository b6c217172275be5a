using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// This class wraps Unity's Debug class and adds the ability to conditionally
/// build/not-build debug code.
/// </summary>
public static class CDebug
{
    /// <summary>
    /// <para>It's strongly recommended that you use <see cref="CDebug" /> in your codebase instead of the Unity's <see cref="Debug" /> class.</para>
    ///
    /// <para><see cref="CDebug" /> is just like Unity's <see cref="Debug" /> in every way but allows us to easily turn on/off debugging in our 
    /// codebase at build/non-build-time.</para>
    /// </summary>
    ///
    /// <example>
    /// Using <see cref="CDebug.Log" /> is the same as Debug.Log. <code>CDebug.Log("Hello World!");</code> It can even accept a context Object
    /// as a second parameter.
    /// </example>
    /// <value>Whether or not it was a debug build</value>
    public static bool isDebugBuild
    {
        // Not gated by UNITY_EDITOR, so this stays usable in player builds.
        get { return Debug.isDebugBuild; }
    }
    
    /// <summary>
    /// Writes the message to the console.
    /// </summary>
    /// <param name="message">String or object to be converted to string representation for display.</param>
    [Conditional("UNITY_EDITOR")]
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// Writes the message to the console.
    /// </summary>
    /// <param name="message">String or object to be converted to string representation for display.</param>
    /// <param name="context">Object to which the message applies.</param>
    [Conditional("UNITY_EDITOR")]
    public static void Log(object message, UnityEngine.Object context)
    {
        Debug.Log(message, context);
    }

    /// <summary>
    /// A variant of <see cref="CDebug.Log" /> that logs an error message to the console.
    /// </summary>
    /// <param name="message">String or object to be converted to string representation for display.</param>
    [Conditional("UNITY_EDITOR")]
    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    /// <summary>
    /// A variant of <see cref="CDebug.Log" /> that logs an error message to the console.
    /// </summary>
    /// <param name="message">String or object to be converted to string representation for display.</param>
    /// <param name="context">Object to which the message applies.</param>
    [Conditional("UNITY_EDITOR")]
    public static void LogError(object message, UnityEngine.Object context)
    {
        Debug.LogError(message, context);
    }
    
    /// <summary>
    /// A variant of <see cref="CDebug.Log" /> that logs an warning message to the console.
    /// </summary>
    /// <param name="message">String or object to be converted to string representation for display.</param>
    [Conditional("UNITY_EDITOR")]
    public static void LogWarning(object message)
    {
        // The message is turned into a string with ToString before logging, so a null message
        // throws instead of logging.
        Debug.LogWarning(message.ToString());
    }

    /// <summary>
    /// A variant of <see cref="CDebug.Log" /> that logs an warning message to the console.
    /// </summary>
    /// <param name="message">String or object to be converted to string representation for display.</param>
    /// <param name="context">Object to which the message applies.</param>
    [Conditional("UNITY_EDITOR")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {
        Debug.LogWarning(message.ToString(), context);
    }
    
    /// <summary>
    /// Draws a line between specified start and end points.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color=default(Color), float duration=0, bool depthTest=true)
    {
        Debug.DrawLine(start, end, color, duration, depthTest);
    }

    /// <summary>
    /// Draws a line starting from start and moving in dir by that length.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color=default(Color), float duration=0, bool depthTest=true)
    {
        Debug.DrawRay(start,dir,color,duration,depthTest);
    }
    
    /// <summary>
    /// This function can be used to check that 'condition' is true and throws an Exception otherwise
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    public static void Assert(bool condition)
    {
        if (!condition)
        {
            throw new Exception();
        }
    }
}
