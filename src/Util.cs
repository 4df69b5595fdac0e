/*
 * Returns uniform random numbers in [-1, 1], optionally scaled by an argument through dynamic
 * multiplication, so 0.3 gives a value in [-0.3, 0.3].
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Util : MonoBehaviour
{
	public static float RandZeroCenter()
	{
		return UnityEngine.Random.value * 2f - 1f;
	}

	[DuckTyped]
	public static object RandZeroCenter(object v)
	{
		return RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityEngine.Random.value * 2f - 1f, v);
	}

	public virtual void Main()
	{
	}
}
