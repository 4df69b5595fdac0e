using System.Collections.Generic;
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

	[Fact]
	public void BombShapeDrawsEveryLayerOfEveryPoint()
	{
		Play();
		Host.Frame(Program.Step);
		Host.Frame(Program.Step);
		Mesh mesh = ((MeshFilter)Find<CreateShape>().GetComponent(typeof(MeshFilter))).mesh;
		Assert.Equal(mesh.vertices.Length, new HashSet<int>(mesh.triangles).Count);
	}

	private static Scene Play()
	{
		Scene scene = Program.LoadScene();
		Host.Frame(Program.Step);
		Host.Frame(Program.Step, "4");
		return scene;
	}

	private static T Find<T>() where T : Component
	{
		foreach (GameObject gameObject in Host.objects)
		{
			T component = (T)gameObject.transform.GetComponent(typeof(T));
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}
}
