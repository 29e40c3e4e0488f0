using UnityEngine;

public class AudioEffect : MonoBehaviour 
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
		// Reapplied each frame so the sound effect volume follows the player's setting.
		source.volume = this.originVolume * GameData.GetSoundEffectVolume(true);
	}
}
