/*
 * Marks one attribute choice on screen: its selection sprite starts hidden, and a click plays the
 * optional click sound and makes this object the root's current selection.
 */
using UnityEngine;

public class ActorAttrManager : ObjectBase
{
    public AttrType attrType;
    public PointModifyInit root;
    public UISprite selectSprite;
    public AudioClip clickAudio;

    protected override void Start()
    {
        selectSprite.gameObject.SetActive(false);
    }

    private void OnClick()
    {
        if (clickAudio != null)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlaySoundFx(clickAudio, 1f, false);
        }
        root.select = this;
    }
}
