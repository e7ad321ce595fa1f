/*
 * Holds a serializable copy of the achievement data of the PlayerAchievement passed to its
 * constructor. For ten categories it keeps a flag array and a matching 'newly' flag array, plus
 * the int array stagefail and eleven float bonuses. Construction walks the categories in a fixed
 * order, each time allocating a new array the length of the source array and copying every index,
 * then assigns the floats, so the object owns its arrays outright.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class playerachdata2
{
	/// <summary>
	/// Flag arrays; the length of each equals the length of the same-named source array at
	/// construction time.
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
	/// Newly arrays, sized independently from their own sources rather than from the matching flag
	/// array.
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
	/// Int counterpart of the flag arrays, copied by the same allocate-then-loop pattern.
	/// </summary>
	public int[] stagefail;

	/// <summary>
	/// Scalar bonuses, assigned directly at the end.
	/// </summary>
	public float bonushealth, bonushealthdegen, bonushealthdegenfire;
	public float bonusattackpowerice;
	public float bonusdefensepowerthunder;
	public float bonusmana, bonusmanaregen;
	public float bonuscoinmult, bonusexpmult, bonusshopbaseprice, bonusshopmultprice;

	/// <summary>
	/// Precondition: playerach2 and each of its twenty-one arrays are non-null, since every block
	/// dereferences the source array for its Length; any null throws NullReferenceException before
	/// construction completes.
	/// </summary>
	public playerachdata2(PlayerAchievement playerach2)
	{
		// Allocating before copying means writes land in the snapshot's own array; a source of
		// length 0 yields new bool[0] and the loop is skipped.
		stageunlockach = new bool[playerach2.stageunlockach.Length];

		for (int i = 0; i < stageunlockach.Length; i++)
		{
			stageunlockach[i] = playerach2.stageunlockach[i];
		}
		stageunlockachnewly = new bool[playerach2.stageunlockachnewly.Length];
		for (int i = 0; i < stageunlockachnewly.Length; i++)
		{
			stageunlockachnewly[i] = playerach2.stageunlockachnewly[i];
		}


		// Example: a stageclearach of length 5 becomes a new bool[5], and the loop copies i = 0
		// through 4 before the newly array is handled.
		stageclearach = new bool[playerach2.stageclearach.Length];
		for (int i = 0; i < stageclearach.Length; i++)
		{
			stageclearach[i] = playerach2.stageclearach[i];
		}
		stageclearachnewly = new bool[playerach2.stageclearachnewly.Length];
		for (int i = 0; i < stageclearachnewly.Length; i++)
		{
			stageclearachnewly[i] = playerach2.stageclearachnewly[i];
		}

		stagefailach = new bool[playerach2.stagefailach.Length];
		for (int i = 0; i < stagefailach.Length; i++)
		{
			stagefailach[i] = playerach2.stagefailach[i];
		}
		stagefailachnewly = new bool[playerach2.stagefailachnewly.Length];
		for (int i = 0; i < stagefailachnewly.Length; i++)
		{
			stagefailachnewly[i] = playerach2.stagefailachnewly[i];
		}

		// Each block touches only one source array and one field, so reordering blocks changes
		// nothing.
		stagefail = new int[playerach2.stagefail.Length];
		for (int i = 0; i < stagefail.Length; i++)
		{
			stagefail[i] = playerach2.stagefail[i];
		}

		firelevelach = new bool[playerach2.firelevelach.Length];
		for (int i = 0; i < firelevelach.Length; i++)
		{
			firelevelach[i] = playerach2.firelevelach[i];
		}
		firelevelachnewly = new bool[playerach2.firelevelachnewly.Length];
		for (int i = 0; i < firelevelachnewly.Length; i++)
		{
			firelevelachnewly[i] = playerach2.firelevelachnewly[i];
		}

		icelevelach = new bool[playerach2.icelevelach.Length];
		for (int i = 0; i < icelevelach.Length; i++)
		{
			icelevelach[i] = playerach2.icelevelach[i];
		}
		icelevelachnewly = new bool[playerach2.icelevelachnewly.Length];
		for (int i = 0; i < icelevelachnewly.Length; i++)
		{
			icelevelachnewly[i] = playerach2.icelevelachnewly[i];
		}

		thunderlevelach = new bool[playerach2.thunderlevelach.Length];
		for (int i = 0; i < thunderlevelach.Length; i++)
		{
			thunderlevelach[i] = playerach2.thunderlevelach[i];
		}
		thunderlevelachnewly = new bool[playerach2.thunderlevelachnewly.Length];
		for (int i = 0; i < thunderlevelachnewly.Length; i++)
		{
			thunderlevelachnewly[i] = playerach2.thunderlevelachnewly[i];
		}

		coinhoardach = new bool[playerach2.coinhoardach.Length];
		for (int i = 0; i < coinhoardach.Length; i++)
		{
			coinhoardach[i] = playerach2.coinhoardach[i];
		}
		coinhoardachnewly = new bool[playerach2.coinhoardachnewly.Length];
		for (int i = 0; i < coinhoardachnewly.Length; i++)
		{
			coinhoardachnewly[i] = playerach2.coinhoardachnewly[i];
		}

		coinearnedach = new bool[playerach2.coinearnedach.Length];
		for (int i = 0; i < coinearnedach.Length; i++)
		{
			coinearnedach[i] = playerach2.coinearnedach[i];
		}
		coinearnedachnewly = new bool[playerach2.coinearnedachnewly.Length];
		for (int i = 0; i < coinearnedachnewly.Length; i++)
		{
			coinearnedachnewly[i] = playerach2.coinearnedachnewly[i];
		}

		expearnedach = new bool[playerach2.expearnedach.Length];
		for (int i = 0; i < expearnedach.Length; i++)
		{
			expearnedach[i] = playerach2.expearnedach[i];
		}
		expearnedachnewly = new bool[playerach2.expearnedachnewly.Length];
		for (int i = 0; i < expearnedachnewly.Length; i++)
		{
			expearnedachnewly[i] = playerach2.expearnedachnewly[i];
		}

		secretach = new bool[playerach2.secretach.Length];
		for (int i = 0; i < secretach.Length; i++)
		{
			secretach[i] = playerach2.secretach[i];
		}
		secretachnewly = new bool[playerach2.secretachnewly.Length];
		for (int i = 0; i < secretachnewly.Length; i++)
		{
			secretachnewly[i] = playerach2.secretachnewly[i];
		}


		// Eleven assignments; float values are copied, not shared.
		bonushealth = playerach2.bonushealth;
		bonushealthdegen = playerach2.bonushealthdegen;
		bonushealthdegenfire = playerach2.bonushealthdegenfire;
		bonusattackpowerice = playerach2.bonusattackpowerice;
		bonusdefensepowerthunder = playerach2.bonusdefensepowerthunder;
		bonusmana = playerach2.bonusmana;
		bonusmanaregen = playerach2.bonusmanaregen;
		bonuscoinmult = playerach2.bonuscoinmult;
		bonusexpmult = playerach2.bonusexpmult;
		bonusshopbaseprice = playerach2.bonusshopbaseprice;
		bonusshopmultprice = playerach2.bonusshopmultprice;
	}
}
