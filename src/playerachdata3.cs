/*
 * Turns a PlayerAchievement into a serializable object with no shared array references. Its fields
 * mirror the component's achievement state: ten bool flag arrays, ten matching 'newly' bool
 * arrays, the int array stagefail, and eleven float bonuses. The constructor copies each array
 * into a new one of equal length, pairing every flag array with its newly array in sequence, and
 * finishes with direct float assignments.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class playerachdata3
{
	/// <summary>
	/// Flag arrays, each an independent copy of the source array with the same name and length.
	/// </summary>
	public bool[] stageunlockach;
	public bool[] stageclearach;
	public bool[] stagefailach;
	public bool[] firelevelach;
	public bool[] icelevelach;
	public bool[] thunderlevelach;
	public bool[] coinhoardach;
	public bool[] coinearnedach;
	public bool[] expearnedach;
	public bool[] secretach;
	/// <summary>
	/// Newly partners of the flag arrays; copied in separate loops, so a length mismatch with the
	/// partner is carried over as is.
	/// </summary>
	public bool[] stageunlockachnewly;
	public bool[] stageclearachnewly;
	public bool[] stagefailachnewly;
	public bool[] firelevelachnewly;
	public bool[] icelevelachnewly;
	public bool[] thunderlevelachnewly;
	public bool[] coinhoardachnewly;
	public bool[] coinearnedachnewly;
	public bool[] expearnedachnewly;
	public bool[] secretachnewly;

	/// <summary>
	/// Int array, copied with the same pattern as the bool arrays.
	/// </summary>
	public int[] stagefail;

	/// <summary>
	/// Float bonuses, assigned directly without any change to their values.
	/// </summary>
	public float bonushealth, bonushealthdegen, bonushealthdegenfire;
	public float bonusattackpowerice;
	public float bonusdefensepowerthunder;
	public float bonusmana, bonusmanaregen;
	public float bonuscoinmult, bonusexpmult, bonusshopbaseprice, bonusshopmultprice;

	/// <summary>
	/// Expects a non-null playerach3 whose arrays are all non-null; reading Length on a null array
	/// throws NullReferenceException, so no partial object is returned to the caller.
	/// </summary>
	public playerachdata3(PlayerAchievement playerach3)
	{
		// The copy is sized from the source before the loop, so the loop bound equals the source
		// length and no index runs past it; an empty source gives an empty copy.
		stageunlockach = new bool[playerach3.stageunlockach.Length];

		for (int i = 0; i < stageunlockach.Length; i++)
		{
			stageunlockach[i] = playerach3.stageunlockach[i];
		}
		stageunlockachnewly = new bool[playerach3.stageunlockachnewly.Length];
		for (int i = 0; i < stageunlockachnewly.Length; i++)
		{
			stageunlockachnewly[i] = playerach3.stageunlockachnewly[i];
		}


		stageclearach = new bool[playerach3.stageclearach.Length];
		for (int i = 0; i < stageclearach.Length; i++)
		{
			stageclearach[i] = playerach3.stageclearach[i];
		}
		stageclearachnewly = new bool[playerach3.stageclearachnewly.Length];
		for (int i = 0; i < stageclearachnewly.Length; i++)
		{
			stageclearachnewly[i] = playerach3.stageclearachnewly[i];
		}

		// Example: with stagefailach of length 2 holding true and false, the new bool[2] receives
		// true at index 0 and false at index 1.
		stagefailach = new bool[playerach3.stagefailach.Length];
		for (int i = 0; i < stagefailach.Length; i++)
		{
			stagefailach[i] = playerach3.stagefailach[i];
		}
		stagefailachnewly = new bool[playerach3.stagefailachnewly.Length];
		for (int i = 0; i < stagefailachnewly.Length; i++)
		{
			stagefailachnewly[i] = playerach3.stagefailachnewly[i];
		}

		// Block order is free, as no block reads a field written by another.
		stagefail = new int[playerach3.stagefail.Length];
		for (int i = 0; i < stagefail.Length; i++)
		{
			stagefail[i] = playerach3.stagefail[i];
		}

		firelevelach = new bool[playerach3.firelevelach.Length];
		for (int i = 0; i < firelevelach.Length; i++)
		{
			firelevelach[i] = playerach3.firelevelach[i];
		}
		firelevelachnewly = new bool[playerach3.firelevelachnewly.Length];
		for (int i = 0; i < firelevelachnewly.Length; i++)
		{
			firelevelachnewly[i] = playerach3.firelevelachnewly[i];
		}

		icelevelach = new bool[playerach3.icelevelach.Length];
		for (int i = 0; i < icelevelach.Length; i++)
		{
			icelevelach[i] = playerach3.icelevelach[i];
		}
		icelevelachnewly = new bool[playerach3.icelevelachnewly.Length];
		for (int i = 0; i < icelevelachnewly.Length; i++)
		{
			icelevelachnewly[i] = playerach3.icelevelachnewly[i];
		}

		thunderlevelach = new bool[playerach3.thunderlevelach.Length];
		for (int i = 0; i < thunderlevelach.Length; i++)
		{
			thunderlevelach[i] = playerach3.thunderlevelach[i];
		}
		thunderlevelachnewly = new bool[playerach3.thunderlevelachnewly.Length];
		for (int i = 0; i < thunderlevelachnewly.Length; i++)
		{
			thunderlevelachnewly[i] = playerach3.thunderlevelachnewly[i];
		}

		coinhoardach = new bool[playerach3.coinhoardach.Length];
		for (int i = 0; i < coinhoardach.Length; i++)
		{
			coinhoardach[i] = playerach3.coinhoardach[i];
		}
		coinhoardachnewly = new bool[playerach3.coinhoardachnewly.Length];
		for (int i = 0; i < coinhoardachnewly.Length; i++)
		{
			coinhoardachnewly[i] = playerach3.coinhoardachnewly[i];
		}

		coinearnedach = new bool[playerach3.coinearnedach.Length];
		for (int i = 0; i < coinearnedach.Length; i++)
		{
			coinearnedach[i] = playerach3.coinearnedach[i];
		}
		coinearnedachnewly = new bool[playerach3.coinearnedachnewly.Length];
		for (int i = 0; i < coinearnedachnewly.Length; i++)
		{
			coinearnedachnewly[i] = playerach3.coinearnedachnewly[i];
		}

		expearnedach = new bool[playerach3.expearnedach.Length];
		for (int i = 0; i < expearnedach.Length; i++)
		{
			expearnedach[i] = playerach3.expearnedach[i];
		}
		expearnedachnewly = new bool[playerach3.expearnedachnewly.Length];
		for (int i = 0; i < expearnedachnewly.Length; i++)
		{
			expearnedachnewly[i] = playerach3.expearnedachnewly[i];
		}

		secretach = new bool[playerach3.secretach.Length];
		for (int i = 0; i < secretach.Length; i++)
		{
			secretach[i] = playerach3.secretach[i];
		}
		secretachnewly = new bool[playerach3.secretachnewly.Length];
		for (int i = 0; i < secretachnewly.Length; i++)
		{
			secretachnewly[i] = playerach3.secretachnewly[i];
		}

		// Floats are value types, so these eleven assignments need no loop and leave nothing
		// shared.
		bonushealth = playerach3.bonushealth;
		bonushealthdegen = playerach3.bonushealthdegen;
		bonushealthdegenfire = playerach3.bonushealthdegenfire;
		bonusattackpowerice = playerach3.bonusattackpowerice;
		bonusdefensepowerthunder = playerach3.bonusdefensepowerthunder;
		bonusmana = playerach3.bonusmana;
		bonusmanaregen = playerach3.bonusmanaregen;
		bonuscoinmult = playerach3.bonuscoinmult;
		bonusexpmult = playerach3.bonusexpmult;
		bonusshopbaseprice = playerach3.bonusshopbaseprice;
		bonusshopmultprice = playerach3.bonusshopmultprice;
	}
}
