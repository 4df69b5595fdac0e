/*
 * Keeps game-wide state in static fields: difficulty values, the in-game flag, score and wave, and
 * the GUIText objects these are drawn to. InitializeScene must run first, because the Start and
 * Draw methods dereference the stored text and bomber references. StartTitle, StartGame and
 * StartGameOver switch modes, while AddScore and GoToNextWave advance play.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class UpdateScene : MonoBehaviour
{
	public static float bombInterval;

	public static float bombSpeed;

	public static float bomberVel;

	public static float bomberVelRevRatio;

	public static bool isInGame;

	public static float gameOverTime;

	private static GUIText scoreText;

	private static int score;

	/// <summary>
	/// Points given by the next AddScore. It grows by one per call up to 10 until reset, so five
	/// scores in a row give 1+2+3+4+5 = 15.
	/// </summary>
	private static int scoreIncrement;

	private static GUIText waveText;

	private static int wave;

	private static int nextSlowdownWave;

	private static GUIText titleText;

	private static GUIText messageText;

	private static AddBomb bomber;

	public static void InitializeScene(GUIText st, GUIText wt, GUIText tt, GUIText mt, AddBomb b)
	{
		scoreText = st;
		waveText = wt;
		titleText = tt;
		messageText = mt;
		bomber = b;
	}

	public static void StartTitle()
	{
		isInGame = false;
		titleText.gameObject.active = true;
		messageText.gameObject.active = true;
		titleText.text = "DOKAAN";
		messageText.text = "Push [1]-[8] to start";
	}

	public static void StartGame()
	{
		isInGame = true;
		titleText.gameObject.active = false;
		messageText.gameObject.active = false;
		score = 0;
		scoreIncrement = 1;
		DrawScore();
		wave = 1;
		DrawWave();
		nextSlowdownWave = 10;
		bombInterval = 1f;
		bombSpeed = 10f;
		bomberVel = 10f;
		bomberVelRevRatio = 0.01f;
		bomber.Initialize();
	}

	public static void StartGameOver()
	{
		isInGame = false;
		gameOverTime = 2f;
		titleText.gameObject.active = true;
		titleText.text = "GAME OVER";
	}

	public static void AddScore()
	{
		score = checked(score + scoreIncrement);
		DrawScore();
		scoreIncrement = checked(scoreIncrement + 1);
		if (scoreIncrement > 10)
		{
			scoreIncrement = 10;
		}
	}

	public static void ResetScoreIncrement()
	{
		scoreIncrement = 1;
	}

	public static void GoToNextWave()
	{
		// Growth shrinks as waves rise. Wave 1 gives 10/11 ≈ 0.91, so the interval drops about 18%
		// and bomb speed rises about 4.5.
		float growth = 10f / (10f + wave);
		bombInterval *= 1f - 0.2f * growth;
		bombSpeed += 5f * growth;
		// The bomber speeds up in whichever direction it is moving.
		if (bomberVel < 0f)
		{
			bomberVel -= 5f * growth;
		}
		else
		{
			bomberVel += 5f * growth;
		}
		bomberVelRevRatio += 0.004f * growth;
		wave = checked(wave + 1);
		DrawWave();
		if (wave >= nextSlowdownWave)
		{
			nextSlowdownWave = checked(nextSlowdownWave + 10);
			// Every tenth wave eases back. At wave 10, ease = 20/30 ≈ 0.67, so the interval grows
			// by two-thirds and bomber speed and reverse ratio halve.
			float ease = 20f / (20f + wave);
			bombInterval *= 1f + 1f * ease;
			bomberVel *= 1f - 0.75f * ease;
			bomberVelRevRatio *= 1f - 0.75f * ease;
			// From wave 50 on, only bomb speed gets half the ease.
			if (wave >= 50)
			{
				ease /= 2f;
			}
			bombSpeed *= 1f - 0.75f * ease;
		}
	}

	public static void DrawScore()
	{
		scoreText.text = score.ToString();
	}

	public static void DrawWave()
	{
		waveText.text = RuntimeServices.op_Addition("WAVE ", wave.ToString());
	}

	public virtual void Main()
	{
	}
}
