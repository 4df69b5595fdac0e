// Does the engine's part and no more: builds the scene that the scripts expect, loads it on the
// engine stand-in (stubs/), and runs one frame of 1/60 s for each line of standard input, the line
// holding the number keys held in that frame. After each frame that changes what the screen shows,
// it prints the time, the score, wave, title and message texts that show, and whether music plays.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public const float Step = 1f / 60f;

	public static void Main()
	{
		Scene scene = LoadScene();
		string shown = null;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] keys = new string[line.Length];
			for (int i = 0; i < line.Length; i = checked(i + 1))
			{
				keys[i] = line[i].ToString();
			}
			Host.Frame(Step, keys);
			string screen = Shown(scene.scoreText) + " | " + Shown(scene.waveText) + " | " + Shown(scene.titleText) + " | " + Shown(scene.messageText) + " | " + (scene.audio.isPlaying ? "music" : "silence");
			if (screen != shown)
			{
				Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " | " + screen);
				shown = screen;
			}
		}
	}

	private static string Shown(GUIText text)
	{
		return text.gameObject.active ? text.text : "";
	}

	// Builds and loads the scene with every script joined as its fields say. Sizes and places are
	// placeholders in world units (texts in screen units); the art is left blank.
	public static Scene LoadScene()
	{
		GameObject main = new GameObject();
		main.AddComponent<AudioSource>();
		// Before Scene, so that each frame reads the keys first.
		main.AddComponent<GetNumberKey>();
		Scene scene = main.AddComponent<Scene>();
		scene.scoreText = Text(0.05f, 0.95f);
		scene.waveText = Text(0.8f, 0.95f);
		scene.titleText = Text(0.5f, 0.6f);
		scene.messageText = Text(0.5f, 0.4f);

		GameObject bomberObject = new GameObject();
		bomberObject.transform.position = new Vector3(0f, 8f);
		AddBomb bomber = bomberObject.AddComponent<AddBomb>();
		scene.bomber = bomber;
		bomber.bomb = Prefab(0.5f, 0.5f).gameObject.AddComponent<MoveBomb>();
		bomber.bomb.waterParticle = Prefab(1f, 1f);
		bomber.bomb.explosionParticle = Prefab(1f, 1f);
		bomber.bomb.gameObject.AddComponent<MeshFilter>();
		CreateShape shape = bomber.bomb.gameObject.AddComponent<CreateShape>();
		shape.points = new Vector3[] { new Vector3(0f, 0f), new Vector3(0f, 0.5f) };
		shape.colors = new Color[] { new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 1f) };
		shape.size = new float[] { 0.5f, 0.25f };
		bomber.bucket = Prefab(1f, 0.5f);
		bomber.bucket.position = new Vector3(0f, -7f);
		bomber.bucket.gameObject.AddComponent<MoveBucket>();
		bomber.bombParticle = Prefab(0.25f, 0.25f);
		bomber.flameGauges = new GameObject().AddComponent<UpdateFlameGauges>();
		bomber.flameGauges.flame = Prefab(1f, 1f);
		bomber.flameGauges.water = Prefab(1f, 1f);

		GameObject field = new GameObject();
		field.AddComponent<MeshFilter>();
		CreateField grid = field.AddComponent<CreateField>();
		grid.WIDTH = 8;
		grid.HEIGHT = 9;
		grid.INTERVAL = 2f;
		grid.SIZE = 0.8f;

		GameObject labels = new GameObject();
		labels.AddComponent<CreateNumKeyTexts>().text = new GameObject().AddComponent<GUIText>();

		Host.Load(main, bomberObject, field, labels, scene.scoreText.gameObject, scene.waveText.gameObject, scene.titleText.gameObject, scene.messageText.gameObject);
		return scene;
	}

	private static GUIText Text(float x, float y)
	{
		GUIText text = new GameObject().AddComponent<GUIText>();
		text.transform.position = new Vector3(x, y);
		return text;
	}

	private static Transform Prefab(float width, float height)
	{
		Transform prefab = new GameObject().transform;
		prefab.localScale = new Vector3(width, height, 1f);
		return prefab;
	}
}
