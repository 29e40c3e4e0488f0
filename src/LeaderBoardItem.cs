/*
 * Holds the label references for one leaderboard row: hero name, floor and score.
 */
using UnityEngine;

public class LeaderBoardItem : MonoBehaviour {
	public UILabel heroNameLabel;
	public UILabel floorLabel;
	public UILabel scoreLabel;
}
