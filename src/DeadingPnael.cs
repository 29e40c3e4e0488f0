/*
 * Death countdown that shows the token count and runs down from duration seconds while the slider
 * drains. At zero it shows game over and destroys itself. StopCouting freezes the timer.
 */
using UnityEngine;

public class DeadingPnael : MonoBehaviour {
	
	public UILabel tokenNumLabel;
	public UISlider progress;
	public float duration = 10;
	private float tmp;
	private bool running = true;
	private Hero hero;
	// Use this for initialization
	void Start () {
		tmp = duration;
		hero = Hero.GetInstance();

		tokenNumLabel.text = hero.tokenNum.ToString();
		running = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(running)
		{
			tmp -= Time.deltaTime;	
		}
		// A stopped timer that is above zero never reaches this branch. As a worked value, after 4
		// of 10 seconds the slider reads 0.6.
		if(tmp <= 0)
		{
			StopCouting();
			CommonTooltip.Instance.ShowGameOver(true);
			NGUITools.Destroy(this.gameObject);
		}
		progress.value = tmp / duration;
	}

	public void StopCouting()
	{
		running = false;
	}
}
