// Launches the game through example/'s scene builder, as the start does. Game state lives in static
// fields, as in Unity, so the tests run one at a time and each launch starts from the static values
// that a fresh process has; a relaunch keeps the PlayerPrefs file. What the stand-ins print is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>What the server on 127.0.0.1 answers each GET with; a 404 while null.</summary>
	public static byte[] picture;

	// The download goes through the http_proxy setting, which points at this machine; it is set
	// before the first download of the process.
	static readonly TcpListener server = Serve();

	static TcpListener Serve()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Environment.SetEnvironmentVariable("no_proxy", null);
		Task.Run(() =>
		{
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					try
					{
						NetworkStream stream = client.GetStream();
						var request = new StringBuilder();
						int b;
						while (!request.ToString().EndsWith("\r\n\r\n") && (b = stream.ReadByte()) >= 0) request.Append((char)b);
						byte[] body = picture ?? new byte[0];
						byte[] head = Encoding.ASCII.GetBytes((picture == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
						stream.Write(head, 0, head.Length);
						stream.Write(body, 0, body.Length);
					}
					catch (IOException)
					{
					}
				}
			}
		});
		return listener;
	}

	static readonly KeyValuePair<FieldInfo, object>[] freshStatics = typeof(GUIManager).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsInitOnly && !f.IsLiteral)
		.Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToArray();

	public static StringWriter output = new StringWriter();

	public static string NewPrefsFile()
	{
		return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	}

	/// <summary>The static values of a fresh process, and a fresh record of the printed lines.</summary>
	public static void Fresh()
	{
		foreach (KeyValuePair<FieldInfo, object> s in freshStatics) s.Key.SetValue(null, s.Value);
		output = new StringWriter();
		Console.SetOut(output);
	}

	public static Scene Launch(string prefsFile)
	{
		Fresh();
		return Scene.Launch(prefsFile);
	}

	/// <summary>A PlayerPrefs file as an earlier launch leaves it, sound and music on, with these lines.</summary>
	public static string Prefs(params string[] lines)
	{
		string file = NewPrefsFile();
		File.WriteAllLines(file, new[] { "FirstTime=1", "AudioEnabled=1", "MusicEnabled=1", "adsLocation=1" }.Concat(lines));
		return file;
	}

	/// <summary>A launch with the sign-in question closed and a round started from the menu.</summary>
	public static Scene Play(string prefsFile)
	{
		Scene scene = Launch(prefsFile);
		scene.Run("tap Back");
		scene.Run("tap PlayNow");
		scene.Run("wait 1");
		return scene;
	}

	/// <summary>Once the marker may drop again: the button held a frame and released.</summary>
	public static void Drop(Scene scene)
	{
		for (int i = 0; i < 1000 && (!Gameplay.ableToDrop2 || Gameplay.dropDelay); i++) scene.Run("wait 1");
		scene.Run("hold 1");
		scene.Run("release");
	}

	/// <summary>A block dropped, landed and counted down to its point.</summary>
	public static void Point(Scene scene)
	{
		Drop(scene);
		scene.Run("land");
		scene.Run("wait 73");
	}

	/// <summary>A block dropped and toppled, and the second until the end buttons show.</summary>
	public static void Fall(Scene scene)
	{
		Drop(scene);
		scene.Run("topple");
		scene.Run("wait 61");
	}

	/// <summary>What physics reports when an object tagged EnemySquare enters the block's trigger.</summary>
	public static void EnemySquareHits(GameObject block)
	{
		var enemy = new GameObject("enemy");
		enemy.tag = "EnemySquare";
		block.SendMessage("OnTriggerEnter", enemy.AddComponent<Collider>());
	}

	public static string Printed()
	{
		return output.ToString();
	}

	/// <summary>The children of an object, as Unity's Transform enumerates them.</summary>
	public static GameObject[] Children(GameObject parent)
	{
		var children = (List<Transform>)typeof(Transform).GetField("children", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(parent.transform);
		return children.Select(t => t.gameObject).ToArray();
	}

	public static GameObject[] Tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag);
	}
}
