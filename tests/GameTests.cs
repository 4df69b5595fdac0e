using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void TitleShowsThenANumberKeyStartsTheGame()
	{
		Scene scene = Program.LoadScene();
		Host.Frame(Program.Step);
		Assert.True(scene.titleText.gameObject.active);
		Assert.True(scene.messageText.gameObject.active);
		Assert.False(scene.audio.isPlaying);
		Host.Frame(Program.Step, "4");
		Assert.Equal("0", scene.scoreText.text);
		Assert.Equal("WAVE 1", scene.waveText.text);
		Assert.False(scene.titleText.gameObject.active);
		Assert.False(scene.messageText.gameObject.active);
		Assert.True(scene.audio.isPlaying);
	}
}
