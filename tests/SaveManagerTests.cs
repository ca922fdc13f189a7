/*
 * Checks that SaveManager writes its defaults to a new prefs file on first load. It then checks
 * that every public static int field survives a save to that file followed by a reload.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SaveManagerTests
{
	[Fact]
	public void FirstLoadWritesTheDefaultsAndEveryValueSurvivesTheFile()
	{
		string file = Game.NewPrefsFile();
		Game.Fresh();
		Host.Launch(file);
		SaveManager.LoadData();
		string[] lines = File.ReadAllLines(file);
		Assert.Contains("FirstTime=1", lines);
		Assert.Contains("adsLocation=1", lines);
		Assert.Contains("AudioEnabled=1", lines);
		Assert.Contains("MusicEnabled=1", lines);

		// Reflection picks up every public int field, so a newly added field is covered without
		// changing the test.
		FieldInfo[] values = typeof(SaveManager).GetFields().Where(f => f.FieldType == typeof(int)).ToArray();
		// Each field gets a distinct value, so two fields saved under the same key would fail.
		for (int i = 0; i < values.Length; i++) values[i].SetValue(null, 10 + i);
		SaveManager.SaveData();
		// Clearing the fields to -1 makes the reload the only source of the expected values.
		foreach (FieldInfo f in values) f.SetValue(null, -1);

		Host.Launch(file);
		SaveManager.LoadData();
		for (int i = 0; i < values.Length; i++) Assert.Equal(10 + i, values[i].GetValue(null));
		File.Delete(file);
	}
}
