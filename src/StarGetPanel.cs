/*
 * Holds references to a star reward panel's labels, sprites, effects and three stage objects. It
 * has no behaviour of its own.
 */
using UnityEngine;

public class StarGetPanel : MonoBehaviour 
{
	public UIPanel panel;
	public UILabel[] starDetailLabel;
	public UISprite[] starSelectSprite;
	public GameObject[] starGetFx;
	public UILabel nextChallengeLabel;
	public UISprite bg;
	public GameObject stage1;
	public GameObject stage2;
	public GameObject stage3;
}
