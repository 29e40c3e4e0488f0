/*
 * Fades an AudioBackgroundMusic's base volume in a straight line from fromVolume to toVolume over
 * time seconds, then removes itself and, if destroyOnEnd is set, stops the track fileName through
 * manager.
 */
using UnityEngine;

public class AudioGradient : MonoBehaviour
{
	public AudioManager manager;
	public string fileName;
	public AudioBackgroundMusic music;
	public float fromVolume;
	public float toVolume;
	public float time;
	public bool destroyOnEnd;
	private float dt;

	// Use this for initialization
	void Start () 
	{
		if (music == null || music.source == null)
		{
			Destroy(this);
			return;
		}

		// Both ends are clamped to 0..1 before the rate is worked out.
		if (this.fromVolume >= 1.0f)
		{
			this.fromVolume = 1.0f;
		}
		else if (this.fromVolume <= 0.0f)
		{
			this.fromVolume = 0.0f;
		}

		if (this.toVolume >= 1.0f)
		{
			this.toVolume = 1.0f;
		}
		else if (this.toVolume <= 0.0f)
		{
			this.toVolume = 0.0f;
		}

		this.music.originVolume = this.fromVolume;

		// Rate per second; e.g. from 0 to 1 over 2 seconds gives 0.5, added each frame scaled by
		// Time.deltaTime.
		this.dt = (this.toVolume - this.fromVolume) / this.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (this.music != null)
		{
			// time is also the remaining countdown, reduced each frame below.
			if (this.time <= 0.0f)
			{
				if (this.destroyOnEnd)
				{
					this.manager.StopBG(this.fileName);
				}
				
				Destroy(this);
			}
			else
			{
				// The base volume: AudioBackgroundMusic scales it by the music setting.
				this.music.originVolume += this.dt * Time.deltaTime;
				this.time -= Time.deltaTime;
			}
		}
		else
		{
			Destroy(this);
		}
	}
}
