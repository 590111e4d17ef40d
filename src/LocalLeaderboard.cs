/*
 * Keeps up to ten scores best-first: pressing Return adds the serialized score, sorts the list
 * descending and drops anything past index nine.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LocalLeaderboard : MonoBehaviour
{
	[SerializeField]
	private List<int> topTenScore = new List<int>();

	[SerializeField]
	private int score;

	[SerializeField]
	private Text[] names;

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return))
		{
			AddScore(score);
		}
	}

	private void AddScore(int value)
	{
		topTenScore.Add(value);
		topTenScore.Sort(delegate(int a, int b) { return b.CompareTo(a); });

		if (topTenScore.Count > 10)
		{
			topTenScore.RemoveRange(10, topTenScore.Count - 10);
		}
	}
}
