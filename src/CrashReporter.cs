/*
 * Keeps the first exception logged in a session in a file under the persistent data path. On the
 * next Start, initExceptionHandling reads that file, sendPasteBin posts its text as a private
 * paste through a web form, and the file is deleted. HandleLog is what writes the file.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

public class CrashReporter : MonoBehaviour {
	// Messages control
	private bool messageStored = false;
	
	// Use this for initialization
	void Start () {
		initExceptionHandling();
	}
	
	private void initExceptionHandling()
	{
		// Subscribing before the read means exceptions from here on are captured. When the file is
		// absent the reader throws, the empty catch swallows it and nothing is sent.
		Application.logMessageReceived += HandleLog;
	    try
		{
	        string fileName = Path.Combine(Application.persistentDataPath, "unityexceptions.txt");
	        StreamReader reader = new StreamReader(fileName);
	        string message = reader.ReadToEnd();
	        reader.Close();
	        // The message is already in memory, so deleting the file right after starting the
	        // upload does not change what is sent.
	        StartCoroutine(sendPasteBin(message));
	        File.Delete(fileName);
	    }
	    catch (Exception)
		{
	    }
	}
	
	//Captures the exception and stores the message
	void HandleLog(string condition, string stackTrace, LogType type)
	{
	    // Only exceptions are stored
	    if (type == LogType.Exception) 
		{
	        try
			{
				// Only the first exception per run is written, so later ones do not overwrite the
				// earliest error.
				if (!this.messageStored)
				{
		            string message = string.Format("{0}: {1}\n{2}", type, condition, stackTrace);
		            StreamWriter writer = new StreamWriter(Path.Combine(Application.persistentDataPath, "unityexceptions.txt"));
		            writer.Write(message);
		            writer.Close();
		            this.messageStored = true;
				}
	        }
			catch (Exception)
			{
	        }
	    }
	}
	
	IEnumerator sendPasteBin(string message)
	{
	    WWWForm form = new WWWForm();
	    form.AddField("api_option", "paste");
	    form.AddField("api_dev_key", "YOUR_PASTEBIN_DEV_KEY");
	    form.AddField("api_paste_private", 1);
	    form.AddField("api_paste_name", "Crash Report - " + AppEventHandlerData.Instance.GameName + " v" + AppEventHandlerData.Instance.BundleVersion + " platform = Android");
	    form.AddField("api_paste_expire_date", "1M");
	    form.AddField("api_paste_code", message);
	    form.AddField("api_user_key", "YOUR_PASTEBIN_USER_KEY");
	
	    WWW w = new WWW("http://pastebin.com/api/api_post.php", form);
	    // Waits for the request to finish; the error or the response text is only printed.
	    yield return w;
	    if (!string.IsNullOrEmpty(w.error))
	        print(w.error);
	    else
	        print(w.text);
	}
}
