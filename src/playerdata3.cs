/*
 * Serializable snapshot of a PlayerSkill component's progress: the active and selected indices,
 * three float arrays, coin and experience totals, per-entry level and skill-point arrays, cleared
 * flags, shop item levels and a count. The constructor copies scalars directly and each array into
 * a freshly allocated one of the same length, so the snapshot shares no array with the component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class playerdata3
{
	public int activetree;
	public float[] firetree;
	public float[] icetree;
	public float[] thundertree;
	public float ownedcoin, earnedcoin, earnedexp, spentcoin;
	public int[] charlevel;
	public float[] explevel;
	public float[] expremaining;
	public int[] ownedskillpoint;
	public int[] spentskillpoint;
	public bool[] levelcleared;
	public bool[] newlycleared;
	public int selectedlevel;
	public int[] shopitemlevel;
	public int selectedslot;
	public int coldcount;

	/// <summary>
	/// Throws NullReferenceException if any source array is null, since each copy first reads its
	/// Length.
	/// </summary>
	public playerdata3(PlayerSkill player3)
	{
		activetree = player3.activetree;
		selectedslot = player3.selectedslot;

		// Example: a source firetree of length 4 gives a new float[4] with indices 0 to 3 copied.
		firetree = new float[player3.firetree.Length];
		for (int i = 0; i < firetree.Length; i++)
		{
			firetree[i] = player3.firetree[i];
		}

		icetree = new float[player3.icetree.Length];
		for (int i = 0; i < icetree.Length; i++)
		{
			icetree[i] = player3.icetree[i];
		}

		thundertree = new float[player3.thundertree.Length];
		for (int i = 0; i < thundertree.Length; i++)
		{
			thundertree[i] = player3.thundertree[i];
		}


		// The four totals are single floats, copied by value.
		ownedcoin = player3.ownedcoin;
		earnedcoin = player3.earnedcoin;
		earnedexp = player3.earnedexp;
		spentcoin = player3.spentcoin;


		charlevel = new int[player3.charlevel.Length];
		for (int i = 0; i < charlevel.Length; i++)
		{
			charlevel[i] = player3.charlevel[i];
		}

		explevel = new float[player3.explevel.Length];
		for (int i = 0; i < explevel.Length; i++)
		{
			explevel[i] = player3.explevel[i];
		}

		expremaining = new float[player3.expremaining.Length];
		for (int i = 0; i < expremaining.Length; i++)
		{
			expremaining[i] = player3.expremaining[i];
		}

		ownedskillpoint = new int[player3.ownedskillpoint.Length];
		for (int i = 0; i < ownedskillpoint.Length; i++)
		{
			ownedskillpoint[i] = player3.ownedskillpoint[i];
		}

		spentskillpoint = new int[player3.spentskillpoint.Length];
		for (int i = 0; i < spentskillpoint.Length; i++)
		{
			spentskillpoint[i] = player3.spentskillpoint[i];
		}

		// levelcleared and newlycleared are copied from separate sources, so each keeps its own
		// length.
		levelcleared = new bool[player3.levelcleared.Length];
		for (int i = 0; i < levelcleared.Length; i++)
		{
			levelcleared[i] = player3.levelcleared[i];
		}

		newlycleared = new bool[player3.newlycleared.Length];
		for (int i = 0; i < newlycleared.Length; i++)
		{
			newlycleared[i] = player3.newlycleared[i];
		}

		selectedlevel = player3.selectedlevel;

		shopitemlevel = new int[player3.shopitemlevel.Length];
		for (int i = 0; i < shopitemlevel.Length; i++)
		{
			shopitemlevel[i] = player3.shopitemlevel[i];
		}

		// Copied last; ordering does not matter because no step reads another field of the
		// snapshot.
		coldcount = player3.coldcount;

	}
}
