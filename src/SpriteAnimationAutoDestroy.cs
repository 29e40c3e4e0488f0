using UnityEngine;

/// <summary>
/// Destroys the object on the first frame its sprite animation is no longer playing.
/// </summary>
[RequireComponent(typeof(UISpriteAnimation))]
public class SpriteAnimationAutoDestroy : MonoBehaviour {

    private UISpriteAnimation ani;
    
    // Use this for initialization
	void Start () {
        ani = GetComponent<UISpriteAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
        if (!ani.isPlaying) {
            NGUITools.Destroy(gameObject);
        }
	}
}
