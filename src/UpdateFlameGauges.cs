/*
 * Drives eight side-by-side gauges, each with a flame bar and a water bar, from two arrays of
 * per-slot heights. Start spawns the bars and then loops once per frame. Each flame level decays
 * and is drawn with random jitter. A slot's water jumps to 4 while GetNumberKey.keysDown is true
 * for that slot, then drains fast. AddFlame spreads a hit over the two nearest slots, and during
 * play a slot above 15 calls UpdateScene.StartGameOver.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UpdateFlameGauges : MonoBehaviour
{
	public Transform flame;

	public Transform water;

	private float[] flameHeights;

	private float[] waterHeights;

	public UpdateFlameGauges()
	{
		flameHeights = new float[8];
		waterHeights = new float[8];
	}

	public virtual void Initialize()
	{
		for (int i = 0; i < 8; i = checked(i + 1))
		{
			flameHeights[RuntimeServices.NormalizeArrayIndex(flameHeights, i)] = 0f;
			waterHeights[RuntimeServices.NormalizeArrayIndex(waterHeights, i)] = 0f;
		}
	}

	public virtual IEnumerator Start()
	{
		Transform[] flames = new Transform[8];
		Transform[] waters = new Transform[8];
		for (int i = 0; i < 8; i = checked(i + 1))
		{
			// Slot i sits at x = (i - 3.5) * 2, so the eight bars span x = -7 to 7, two units
			// apart.
			flames[RuntimeServices.NormalizeArrayIndex(flames, i)] = (Transform)UnityEngine.Object.Instantiate(flame, new Vector3((i - 3.5f) * 2f, -10f, 0f), Quaternion.identity);
			waters[RuntimeServices.NormalizeArrayIndex(waters, i)] = (Transform)UnityEngine.Object.Instantiate(water, new Vector3((i - 3.5f) * 2f, -10f, 0f), Quaternion.identity);
		}
		// Heights are zeroed after spawning, and the loop below never exits.
		Initialize();
		while (true)
		{
			for (int i = 0; i < 8; i = checked(i + 1))
			{
				Transform flameGauge = flames[RuntimeServices.NormalizeArrayIndex(flames, i)];
				// The drawn height adds up to ±0.3 of jitter without changing the stored level. It
				// is clamped at 0 so an empty gauge gets no negative scale.
				object height = RuntimeServices.InvokeBinaryOperator("op_Addition", flameHeights[RuntimeServices.NormalizeArrayIndex(flameHeights, i)], Util.RandZeroCenter(0.3f));
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", height, 0)))
				{
					height = 0;
				}
				Vector3 position = flameGauge.position;
				position.y = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", -9, height));
				flameGauge.position = position;
				Vector3 scale = flameGauge.localScale;
				scale.y = RuntimeServices.UnboxSingle(height);
				flameGauge.localScale = scale;
				scale = flameGauge.localScale;
				// The width flickers between 0.8 and 1.2 each frame.
				scale.x = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", 1f, Util.RandZeroCenter(0.2f)));
				flameGauge.localScale = scale;

				Transform waterGauge = waters[RuntimeServices.NormalizeArrayIndex(waters, i)];
				if (GetNumberKey.keysDown[RuntimeServices.NormalizeArrayIndex(GetNumberKey.keysDown, i)])
				{
					waterHeights[RuntimeServices.NormalizeArrayIndex(waterHeights, i)] = 4f;
				}
				int flameIndex = RuntimeServices.NormalizeArrayIndex(flameHeights, i);
				// The flame drains at 0.6 per second, so a level of 10 empties in about 17
				// seconds.
				flameHeights[flameIndex] = flameHeights[flameIndex] - 0.6f * Time.deltaTime;
				if (flameHeights[flameIndex] < 0f)
				{
					flameHeights[flameIndex] = 0f;
				}
				int waterIndex = RuntimeServices.NormalizeArrayIndex(waterHeights, i);
				// The water drains at 24 per second, so a full 4 is gone in about 0.17 seconds.
				waterHeights[waterIndex] = waterHeights[waterIndex] - 24f * Time.deltaTime;
				if (waterHeights[waterIndex] < 0f)
				{
					waterHeights[waterIndex] = 0f;
				}
				height = waterHeights[waterIndex];
				position = waterGauge.position;
				position.y = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", -9, height));
				waterGauge.position = position;
				scale = waterGauge.localScale;
				scale.y = RuntimeServices.UnboxSingle(height);
				waterGauge.localScale = scale;
			}
			yield return null;
		}
	}

	public virtual void AddFlame(float x)
	{
		// Maps a world x to a fractional gauge index, the inverse of the spawn x = (i - 3.5) * 2.
		// For example, x = 1 gives 4.0, so all of it goes to gauge 4; x = 2 gives 4.5, split half
		// to gauge 4 and half to gauge 5.
		float gauge = x / 2f + 3.5f;
		float fraction = gauge - Mathf.Floor(gauge);
		int left = checked((int)Mathf.Floor(gauge));
		AddOneFlame(left, 1f - fraction);
		int right = checked((int)Mathf.Floor(gauge + 1f));
		AddOneFlame(right, fraction);
	}

	/// <summary>
	/// Adds 10 * share to slot i and ignores indices outside 0-7, such as the neighbour AddFlame
	/// picks past slot 7. StartGameOver clears isInGame, so later hits do not call it again.
	/// </summary>
	public virtual void AddOneFlame(int i, float share)
	{
		if (i >= 0 && i < 8)
		{
			int index = RuntimeServices.NormalizeArrayIndex(flameHeights, i);
			flameHeights[index] = flameHeights[index] + 10f * share;
			if (UpdateScene.isInGame)
			{
				if (flameHeights[index] > 15f)
				{
					UpdateScene.StartGameOver();
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
