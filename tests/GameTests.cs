using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void TitleShowsThenANumberKeyStartsTheGame()
	{
		Scene scene = Load();
		Assert.True(scene.titleText.gameObject.active);
		Assert.NotEmpty(scene.titleText.text);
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
		Run(2);
		Mesh mesh = ((MeshFilter)All<CreateShape>()[0].GetComponent(typeof(MeshFilter))).mesh;
		// Each vertex index that the triangles use is counted once, so matching the vertex count
		// means every vertex, and with it every layer of every point, is drawn.
		Assert.Equal(mesh.vertices.Length, new HashSet<int>(mesh.triangles).Count);
	}

	[Fact]
	public void NumberKeyIsHeldWhileHeldAndDownInItsFirstFrame()
	{
		Load();
		Host.Frame(Program.Step, "3");
		// Key 3 sits at index 2, because the arrays run from key 1 at index 0.
		Assert.True(GetNumberKey.keys[2] && GetNumberKey.keysDown[2]);
		Host.Frame(Program.Step, "3");
		Assert.True(GetNumberKey.keys[2] && !GetNumberKey.keysDown[2]);
		Host.Frame(Program.Step);
		Assert.False(GetNumberKey.keys[2]);
	}

	[Fact]
	public void BucketGoesToTheAverageOfTheHeldKeysAndKeepsHeadingThere()
	{
		Load();
		Host.Frame(Program.Step);
		Host.Frame(Program.Step, "8");
		Run(120);
		// Two seconds on key 8 bring the bucket to x 7; with keys 1 and 8 held their average is 0,
		// which puts key 1's place at -7.
		Assert.Equal(7f, All<MoveBucket>()[0].transform.position.x, 0.01);
		Run(120, "1", "8");
		Assert.Equal(0f, All<MoveBucket>()[0].transform.position.x, 0.01);
	}

	[Fact]
	public void BomberDropsABombEachIntervalInPlayOnlyAndTurnsBackAtTheEdge()
	{
		Scene scene = Load();
		Run(120);
		Assert.Empty(All<MoveBomb>());
		Host.Frame(Program.Step, "4");
		Transform bomber = scene.bomber.transform;
		// Starts the bomber 0.4 short of x 8 at 10 units a second, about 0.17 a frame.
		bomber.position = new Vector3(8.4f, 8f);
		UpdateScene.bomberVel = 10f;
		float farthest = 0f;
		for (int i = 0; i < 132; i = checked(i + 1))
		{
			Host.Frame(Program.Step);
			farthest = Math.Max(farthest, Math.Abs(bomber.position.x));
		}
		// 132 frames are 2.2 s; staying under 8.7 means the bomber turned within 0.3 of its start,
		// less than two frames of travel.
		Assert.Equal(3, All<MoveBomb>().Count);
		Assert.True(farthest < 8.7f);
	}

	[Fact]
	public void NextWaveComesAfterFiveSecondsWithMoreAndFasterBombs()
	{
		Scene scene = Play();
		// The bomber stays over the bucket, so that no miss ends the game first.
		UpdateScene.bomberVel = 0f;
		// 306 frames are 5.1 s, just past the five seconds the test name gives a wave.
		Run(306);
		Assert.Equal("WAVE 2", scene.waveText.text);
		Assert.True(UpdateScene.bombInterval < 1f);
		Assert.True(UpdateScene.bombSpeed > 10f);
	}

	[Fact]
	public void EveryTenthWaveEasesThePaceAndFromWaveFiftyTheSpeedCutIsHalved()
	{
		Scene scene = Play();
		// Eight calls take wave 1 to wave 9, so the next call makes wave 10.
		for (int i = 1; i < 9; i = checked(i + 1))
		{
			UpdateScene.GoToNextWave();
		}
		float interval = UpdateScene.bombInterval;
		UpdateScene.GoToNextWave();
		Assert.Equal("WAVE 10", scene.waveText.text);
		Assert.True(UpdateScene.bombInterval > interval);
		// Thirty-nine more calls reach wave 49, so the next makes wave 50.
		for (int i = 10; i < 49; i = checked(i + 1))
		{
			UpdateScene.GoToNextWave();
		}
		float speed = UpdateScene.bombSpeed;
		UpdateScene.GoToNextWave();
		Assert.Equal("WAVE 50", scene.waveText.text);
		Assert.Equal((speed + 5f * 10f / 59f) * (1f - 0.75f * (20f / 70f) / 2f), UpdateScene.bombSpeed, 0.001);
	}

	[Fact]
	public void CatchesInARowScoreOneMoreEachUpToTenAndTheBombIsGoneASecondLater()
	{
		Scene scene = Play();
		int expected = 0;
		Transform particle = null;
		GameObject bomb = null;
		// Each bomb starts just above the bucket at its x, so the next frame catches it; the score
		// grows by 1, 2 and so on up to 10, then 10 again, 65 in all.
		for (int i = 1; i <= 11; i = checked(i + 1))
		{
			particle = Drop(scene, All<MoveBucket>()[0].transform.position.x, -5.9f);
			bomb = particle.parent.gameObject;
			Host.Frame(Program.Step);
			expected = checked(expected + Math.Min(i, 10));
			Assert.Equal(expected.ToString(), scene.scoreText.text);
		}
		// 62 frames, just over a second after the last catch.
		Run(62);
		Assert.DoesNotContain(bomb, Host.objects);
		Assert.DoesNotContain(particle.gameObject, Host.objects);
	}

	[Fact]
	public void MissFeedsTheGaugesUnderItAndEndsTheStreak()
	{
		Scene scene = Play();
		Drop(scene, All<MoveBucket>()[0].transform.position.x, -5.9f);
		Host.Frame(Program.Step);
		// x 2 lies between the fifth and the sixth gauge.
		Drop(scene, 2f, -9.9f);
		Host.Frame(Program.Step);
		float[] flames = Heights("flameHeights");
		// One miss adds 10 in all, split evenly between the two gauges on either side of x 2.
		Assert.Equal(5f, flames[4], 0.02);
		Assert.Equal(5f, flames[5], 0.02);
		Assert.Equal(10f, Sum(flames), 0.04);
		Drop(scene, All<MoveBucket>()[0].transform.position.x, -5.9f);
		Host.Frame(Program.Step);
		// Catch, miss, catch scores 1 then 1, not 1 then 2, so the miss reset the streak.
		Assert.Equal("2", scene.scoreText.text);
	}

	[Fact]
	public void FlameSinksWaterFillsOnItsKeyAndWhatFallsPastAnEdgeGaugeIsLost()
	{
		Load();
		Host.Frame(Program.Step);
		UpdateFlameGauges gauges = All<UpdateFlameGauges>()[0];
		gauges.AddFlame(-7f);
		Run(60);
		// A whole miss of 10 at x -7 lands on the first gauge alone, and one second later it
		// stands 0.6 lower, at 9.4.
		Assert.Equal(9.4f, Heights("flameHeights")[0], 0.02);
		Host.Frame(Program.Step, "3");
		// Holding key 3 for one frame fills the third water gauge to 3.6; nine frames later it is
		// empty again.
		Assert.Equal(3.6f, Heights("waterHeights")[2], 0.01);
		Run(9);
		Assert.Equal(0f, Heights("waterHeights")[2], 0.001);
		gauges.AddFlame(8f);
		// Beyond the edge gauge only half of a miss's 10 stays on it.
		Assert.Equal(5f, Heights("flameHeights")[7], 0.001);
		gauges.AddFlame(-8f);
		Assert.Equal(5f, Heights("flameHeights")[0], 0.001);
	}

	[Fact]
	public void GaugeOverFifteenInPlayEndsTheGameUntilTheTitleReturns()
	{
		Scene scene = Load();
		string title = scene.titleText.text;
		All<UpdateFlameGauges>()[0].AddFlame(-7f);
		All<UpdateFlameGauges>()[0].AddFlame(-7f);
		// On the title, 20 on the first gauge ends nothing.
		Assert.Equal(title, scene.titleText.text);
		Host.Frame(Program.Step, "4");
		Drop(scene, -7f, -9.9f);
		Drop(scene, -7f, -9.9f);
		// In play the same two misses, 10 each on the first gauge, make 20, over fifteen, and end
		// the game in this frame.
		Host.Frame(Program.Step);
		Assert.Equal("GAME OVER", scene.titleText.text);
		Assert.True(scene.titleText.gameObject.active);
		Assert.False(scene.messageText.gameObject.active);
		Assert.False(scene.audio.isPlaying);
		// A key pressed during the two seconds, and still held when the title returns, starts nothing.
		Run(100, "1");
		Assert.Equal("GAME OVER", scene.titleText.text);
		// 100 plus 25 frames are about 2.08 s, past the two seconds that GAME OVER stays.
		Run(25, "1");
		Assert.Equal(title, scene.titleText.text);
		Assert.True(scene.messageText.gameObject.active);
		Assert.False(UpdateScene.isInGame);
		// An empty frame releases key 1, so that 2 is pressed in a frame of its own and starts a
		// new game with score and flames reset.
		Host.Frame(Program.Step);
		Host.Frame(Program.Step, "2");
		Assert.True(scene.audio.isPlaying);
		Assert.Equal("0", scene.scoreText.text);
		Assert.Equal(0f, Sum(Heights("flameHeights")));
	}

	[Fact]
	public void FieldIsThreeQuadsACellCentredOnTheOrigin()
	{
		Load();
		CreateField field = All<CreateField>()[0];
		Mesh mesh = ((MeshFilter)field.GetComponent(typeof(MeshFilter))).mesh;
		// 8 by 9 cells make 72; three quads of four vertices give 12 a cell, 864 vertices.
		Assert.Equal(12 * field.WIDTH * field.HEIGHT, mesh.vertices.Length);
		Assert.Equal(mesh.vertices.Length, new HashSet<int>(mesh.triangles).Count);
		float x = 0f;
		float y = 0f;
		int[] atDepth = new int[3];
		foreach (Vector3 vertex in mesh.vertices)
		{
			x += vertex.x;
			y += vertex.y;
			// Depths of -SIZE, 0 and SIZE map to slots 0, 1 and 2; any other depth rounds outside
			// the array and throws.
			atDepth[checked((int)Math.Round(vertex.z / field.SIZE) + 1)]++;
		}
		Assert.Equal(0f, x, 0.01);
		Assert.Equal(0f, y, 0.01);
		// Each depth holds one quad of 4 vertices per cell, 288 in all.
		int quads = 4 * field.WIDTH * field.HEIGHT;
		Assert.Equal(new int[] { quads, quads, quads }, atDepth);
	}

	[Fact]
	public void NumberLabelsOneToEightStandInARow()
	{
		Load();
		List<GUIText> texts = All<GUIText>();
		for (int i = 0; i < 8; i = checked(i + 1))
		{
			GUIText label = texts.Find(text => text.text == checked(i + 1).ToString());
			// Labels step 0.112 screen units from 0.1, so label 8 stands at 0.884.
			Assert.Equal(0.1f + 0.112f * i, label.transform.position.x, 0.001);
			Assert.Equal(0.1f, label.transform.position.y, 0.001);
		}
	}

	private static Scene Load()
	{
		// As in a new process: a game over left by an earlier test must not hold back this one.
		UpdateScene.gameOverTime = 0f;
		Scene scene = Program.LoadScene();
		// One empty frame runs every script's Start before the test presses anything.
		Host.Frame(Program.Step);
		return scene;
	}

	private static Scene Play()
	{
		Scene scene = Load();
		Host.Frame(Program.Step, "4");
		return scene;
	}

	private static void Run(int frames, params string[] keys)
	{
		for (int i = 0; i < frames; i = checked(i + 1))
		{
			Host.Frame(Program.Step, keys);
		}
	}

	// Drops a bomb the way AddBomb does and returns its trail particle, which hangs on the bomb.
	private static Transform Drop(Scene scene, float x, float y)
	{
		// Instantiate adds both copies to Host.objects, so their scripts start on the next frame.
		MoveBomb bomb = (MoveBomb)UnityEngine.Object.Instantiate(scene.bomber.bomb, new Vector3(x, y), Quaternion.identity);
		Transform particle = (Transform)UnityEngine.Object.Instantiate(scene.bomber.bombParticle, new Vector3(x, y), Quaternion.identity);
		bomb.SetParams(All<MoveBucket>()[0].transform, UpdateScene.bombSpeed, particle, All<UpdateFlameGauges>()[0]);
		return particle;
	}

	private static List<T> All<T>() where T : Component
	{
		List<T> found = new List<T>();
		foreach (GameObject gameObject in Host.objects)
		{
			// Only the first matching component of each live object counts, and prefabs outside
			// Host.objects are never found.
			T component = (T)gameObject.transform.GetComponent(typeof(T));
			if (component != null)
			{
				found.Add(component);
			}
		}
		return found;
	}

	private static float[] Heights(string name)
	{
		// A wrong name makes GetField give null, and the call then throws.
		return (float[])typeof(UpdateFlameGauges).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(All<UpdateFlameGauges>()[0]);
	}

	private static float Sum(float[] heights)
	{
		float sum = 0f;
		foreach (float height in heights)
		{
			sum += height;
		}
		return sum;
	}
}
