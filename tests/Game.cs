// Launches the game through example/'s scene builder, as the start does. Game state lives in static
// fields, as in Unity, so the tests run one at a time and each launch starts from the static values
// that a fresh process has; a relaunch keeps the PlayerPrefs file. What the stand-ins print is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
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
}
