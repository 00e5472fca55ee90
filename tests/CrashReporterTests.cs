using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class CrashReporterTests : GameTest
{
	[Fact]
	public void FirstExceptionIsKeptAndPostedToPastebinOnTheNextStart()
	{
		string pastes = Path.Combine(folder, "pastes");
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + StartPastebin(pastes));
		Scene.Load();
		// Nothing is posted on a first run, because no report file exists yet.
		Assert.Empty(Directory.GetFiles(pastes));
		Debug.LogException(Thrown("first crash"));
		Debug.LogException(Thrown("second crash"));
		string report = File.ReadAllText(Path.Combine(folder, "unityexceptions.txt"));
		Assert.StartsWith("Exception: InvalidOperationException: first crash\n", report);
		Assert.Contains(nameof(Thrown), report);
		Quit();
		Scene.Load();
		
		string paste = Assert.Single(Directory.GetFiles(pastes));
		Assert.Contains("Crash Report - DodgePro v1.0", paste);
		// The paste's file name carries the title, and its contents must equal the report written
		// before the quit.
		Assert.Equal(report, File.ReadAllText(paste));
		Assert.Contains(log, message => message.StartsWith("http://pastebin.com/"));
		Assert.False(File.Exists(Path.Combine(folder, "unityexceptions.txt")));
	}
	
	private static Exception Thrown(string message)
	{
		try
		{
			throw new InvalidOperationException(message);
		}
		catch (Exception e)
		{
			return e;
		}
	}
	
	// The paste stand-in on a free port, once it listens
	private static int StartPastebin(string pastes)
	{
		// Port 0 lets the system choose a free port; the probe is stopped so that Pastebin.Main
		// can bind to it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		new Thread(() => Pastebin.Main(new string[] { port.ToString(), pastes })) { IsBackground = true }.Start();
		// Retries up to 100 times, 50 ms apart, until the listener accepts; after about five
		// seconds the port is returned anyway.
		for (int i = 0; i < 100; i++)
		{
			try
			{
				new TcpClient("127.0.0.1", port).Dispose();
				break;
			}
			catch (SocketException)
			{
				Thread.Sleep(50);
			}
		}
		return port;
	}
}
