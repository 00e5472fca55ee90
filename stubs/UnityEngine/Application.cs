// Stand-in for Unity's Application and Debug: the persistent data folder and the log, which prints to the console
using System;
using System.IO;

namespace UnityEngine
{
	public enum LogType
	{
		Log,
		Exception,
	}
	
	public class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		
		public static event LogCallback logMessageReceived;
		
		// The setting PERSISTENT_DATA_PATH points it elsewhere
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DodgePro");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}
		
		internal static void Log(string condition, string stackTrace, LogType type)
		{
			// Unlike Unity, which writes to its player log or the Editor console, this stub prints
			// to standard output, with the stack trace only for exceptions.
			Console.WriteLine(type == LogType.Log ? condition : condition + "\n" + stackTrace);
			if (logMessageReceived != null)
			{
				logMessageReceived(condition, stackTrace, type);
			}
		}
	}
	
	public class Debug
	{
		public static void Log(object message)
		{
			Application.Log(Convert.ToString(message), string.Empty, LogType.Log);
		}
		
		public static void LogException(Exception exception)
		{
			Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
		}
	}
}
