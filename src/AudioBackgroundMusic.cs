using UnityEngine;

public class AudioBackgroundMusic : MonoBehaviour 
{
	public AudioSource source;
	private AudioManager manager;

	public float originVolume = 1.0f;

	// Use this for initialization
	void Start () 
	{
		manager = Singleton2Mono<AudioManager>.GetInstance();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Once the source is gone, this component removes itself instead of failing every frame.
		if (this.source == null)
		{
			Destroy(this);
			return;
		}
		// Reapplied each frame so a change to the music volume setting takes effect at once.
		this.source.volume = this.originVolume * GameData.GetMusicVolume(true);
	}
}
