/*
 * Shows up to three star icons and a level number for one entry on a progress bar.
 */
using UnityEngine;

public class BattleProgressItem : MonoBehaviour {

	public UISprite[] icons;
	public UILabel label;

	public SceneStarType[] stars = new SceneStarType[3];
	public int level = 1;
	
	// Use this for initialization
	void Start () {
		
		// The entry for MaxPastLevel is left as set up in the scene.
		if(level == GameData.MaxPastLevel)
		{
			return ;
		}
		int noStarCount = 0;
		for(int i=0;i<stars.Length;i++)
		{
			SceneStarType star = stars[i];
			if(star == SceneStarType.eUnknow)
			{
				icons[i].gameObject.SetActive(false);
				noStarCount++;
			}
			else if(star == SceneStarType.eCopper)
			{
				icons[i].spriteName = "star_1";
			}
			else if(star == SceneStarType.eSilver)
			{
				icons[i].spriteName = "star_2";
			}
			else if(star == SceneStarType.eGold)
			{
				icons[i].spriteName = "star_3";
			}
		}
		// For example, stars [Gold, Unknow, Unknow] show one gold icon and the level, while three
		// Unknow stars hide every icon and leave the label empty.
		if(noStarCount >= stars.Length)
		{
			label.text = string.Empty;
		}
		else
		{
			label.text = level.ToString();
		}
	}
	
	public void ChangeToMark()
	{
		// Only the middle icon stays visible, showing the mark sprite.
		icons[1].gameObject.SetActive(true);
		icons[1].spriteName = "mark";
		label.text = level.ToString();
		icons[0].gameObject.SetActive(false);
		icons[2].gameObject.SetActive(false);
	}
}
