/*
 * Captures the achievement state of a PlayerAchievement component as plain serializable data. The
 * state comes in paired bool arrays, each flag array matched by a 'newly' array, together with the
 * int array stagefail and eleven float bonuses. The single constructor allocates a fresh array for
 * every group, sized from the source, copies it element by element, then copies the floats, so the
 * result owns all of its arrays and later edits to the component's arrays do not reach it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class playerachdata1
{
	/// <summary>
	/// Ten flag arrays; each is sized and filled only from the same-named array on the source, and
	/// this class never compares one array's length with another's.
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
	/// Ten newly arrays, one per flag array; each is copied in its own loop, so its length follows
	/// its own source array even if that differs from its partner's.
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
	/// The only int array, copied the same way as the flag arrays.
	/// </summary>
	public int[] stagefail;

	/// <summary>
	/// Eleven float fields, copied by value after all arrays.
	/// </summary>
	public float bonushealth, bonushealthdegen, bonushealthdegenfire;
	public float bonusattackpowerice;
	public float bonusdefensepowerthunder;
	public float bonusmana, bonusmanaregen;
	public float bonuscoinmult, bonusexpmult, bonusshopbaseprice, bonusshopmultprice;

	/// <summary>
	/// Every source array must be non-null: each block reads Length first, so a null array throws
	/// NullReferenceException and no snapshot is returned. An empty source array gives an empty
	/// copy, because the loop condition fails at i = 0.
	/// </summary>
	public playerachdata1(PlayerAchievement playerach1)
	{
		// Example: if stageunlockach on the source has 4 entries, a new bool[4] is allocated and
		// indices 0 to 3 are copied one by one, so the snapshot does not share the source's array.
		stageunlockach = new bool[playerach1.stageunlockach.Length];
		for (int i = 0; i < stageunlockach.Length; i++)
		{
			stageunlockach[i] = playerach1.stageunlockach[i];
		}
		stageunlockachnewly = new bool[playerach1.stageunlockachnewly.Length];
		for (int i = 0; i < stageunlockachnewly.Length; i++)
		{
			stageunlockachnewly[i] = playerach1.stageunlockachnewly[i];
		}


		stageclearach = new bool[playerach1.stageclearach.Length];
		for (int i = 0; i < stageclearach.Length; i++)
		{
			stageclearach[i] = playerach1.stageclearach[i];
		}
		stageclearachnewly = new bool[playerach1.stageclearachnewly.Length];
		for (int i = 0; i < stageclearachnewly.Length; i++)
		{
			stageclearachnewly[i] = playerach1.stageclearachnewly[i];
		}


		stagefailach = new bool[playerach1.stagefailach.Length];
		for (int i = 0; i < stagefailach.Length; i++)
		{
			stagefailach[i] = playerach1.stagefailach[i];
		}
		stagefailachnewly = new bool[playerach1.stagefailachnewly.Length];
		for (int i = 0; i < stagefailachnewly.Length; i++)
		{
			stagefailachnewly[i] = playerach1.stagefailachnewly[i];
		}


		// The order of blocks is free, since each reads only its own source array and writes only
		// its own field.
		stagefail = new int[playerach1.stagefail.Length];
		for (int i = 0; i < stagefail.Length; i++)
		{
			stagefail[i] = playerach1.stagefail[i];
		}

		firelevelach = new bool[playerach1.firelevelach.Length];
		for (int i = 0; i < firelevelach.Length; i++)
		{
			firelevelach[i] = playerach1.firelevelach[i];
		}
		firelevelachnewly = new bool[playerach1.firelevelachnewly.Length];
		for (int i = 0; i < firelevelachnewly.Length; i++)
		{
			firelevelachnewly[i] = playerach1.firelevelachnewly[i];
		}

		icelevelach = new bool[playerach1.icelevelach.Length];
		for (int i = 0; i < icelevelach.Length; i++)
		{
			icelevelach[i] = playerach1.icelevelach[i];
		}
		icelevelachnewly = new bool[playerach1.icelevelachnewly.Length];
		for (int i = 0; i < icelevelachnewly.Length; i++)
		{
			icelevelachnewly[i] = playerach1.icelevelachnewly[i];
		}

		thunderlevelach = new bool[playerach1.thunderlevelach.Length];
		for (int i = 0; i < thunderlevelach.Length; i++)
		{
			thunderlevelach[i] = playerach1.thunderlevelach[i];
		}
		thunderlevelachnewly = new bool[playerach1.thunderlevelachnewly.Length];
		for (int i = 0; i < thunderlevelachnewly.Length; i++)
		{
			thunderlevelachnewly[i] = playerach1.thunderlevelachnewly[i];
		}


		coinhoardach = new bool[playerach1.coinhoardach.Length];
		for (int i = 0; i < coinhoardach.Length; i++)
		{
			coinhoardach[i] = playerach1.coinhoardach[i];
		}
		coinhoardachnewly = new bool[playerach1.coinhoardachnewly.Length];
		for (int i = 0; i < coinhoardachnewly.Length; i++)
		{
			coinhoardachnewly[i] = playerach1.coinhoardachnewly[i];
		}

		coinearnedach = new bool[playerach1.coinearnedach.Length];
		for (int i = 0; i < coinearnedach.Length; i++)
		{
			coinearnedach[i] = playerach1.coinearnedach[i];
		}
		coinearnedachnewly = new bool[playerach1.coinearnedachnewly.Length];
		for (int i = 0; i < coinearnedachnewly.Length; i++)
		{
			coinearnedachnewly[i] = playerach1.coinearnedachnewly[i];
		}

		expearnedach = new bool[playerach1.expearnedach.Length];
		for (int i = 0; i < expearnedach.Length; i++)
		{
			expearnedach[i] = playerach1.expearnedach[i];
		}
		expearnedachnewly = new bool[playerach1.expearnedachnewly.Length];
		for (int i = 0; i < expearnedachnewly.Length; i++)
		{
			expearnedachnewly[i] = playerach1.expearnedachnewly[i];
		}

		secretach = new bool[playerach1.secretach.Length];
		for (int i = 0; i < secretach.Length; i++)
		{
			secretach[i] = playerach1.secretach[i];
		}
		secretachnewly = new bool[playerach1.secretachnewly.Length];
		for (int i = 0; i < secretachnewly.Length; i++)
		{
			secretachnewly[i] = playerach1.secretachnewly[i];
		}


		// Floats are value types, so plain assignment is a full copy and no loop is needed.
		bonushealth = playerach1.bonushealth;
		bonushealthdegen = playerach1.bonushealthdegen;
		bonushealthdegenfire = playerach1.bonushealthdegenfire;
		bonusattackpowerice = playerach1.bonusattackpowerice;
		bonusdefensepowerthunder = playerach1.bonusdefensepowerthunder;
		bonusmana = playerach1.bonusmana;
		bonusmanaregen = playerach1.bonusmanaregen;
		bonuscoinmult = playerach1.bonuscoinmult;
		bonusexpmult = playerach1.bonusexpmult;
		bonusshopbaseprice = playerach1.bonusshopbaseprice;
		bonusshopmultprice = playerach1.bonusshopmultprice;
	}
}
