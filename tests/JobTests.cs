using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void LaunchShowsTheMenuAndTheSignInQuestionFirstAndThePromoPanelAfter()
	{
		string file = Game.NewPrefsFile();
		Scene scene = Game.Launch(file);
		Assert.Equal(1, SaveManager.timesOpened);
		Assert.True(scene.gui.mainMenu.activeSelf);
		Assert.True(scene.gui.googlePlus.activeSelf);
		Assert.False(scene.gui.otherLORSADEX.activeSelf);
		string printed = Game.output.ToString();
		Assert.Contains("sound: menuMusic on musicPlayer", printed);
		Assert.Contains("AppturboUnlockTools.isAppturboUnlockable", printed);
		Assert.Contains("ad: banner hidden at Bottom", printed);

		scene = Game.Launch(file);
		Assert.Equal(2, SaveManager.timesOpened);
		Assert.True(scene.gui.otherLORSADEX.activeSelf);
		Assert.False(scene.gui.mainMenu.activeSelf);
		Assert.False(scene.gui.googlePlus.activeSelf);
		System.IO.File.Delete(file);
	}
}
