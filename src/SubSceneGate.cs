/*
 * An exit gate inside a side scene that leads back to the main scene. Update waits until the floor
 * or arena is finished and then plays the open animation. A click is refused with a toast until
 * that same condition holds; otherwise it switches back to the main scene and resets the entry
 * that was used to come in.
 */
using UnityEngine;

public class SubSceneGate : MonoBehaviour
{
    public UISprite sprite;
    public MutiSpriteAnimation spriteAni;

    private bool isOpened;

    void Update()
    {
        // isOpened latches, so the animation starts only once.
        if (!isOpened)
        {
            if ((GameData.curSceneType == SceneType.eSubCommon && SubScene.IsEnterNextFloor()) ||
                (GameData.curSceneType == SceneType.eSubArena && ArenaScene.IsAllEnd()))
            {
                isOpened = true;
                spriteAni.PlayAtSheetIndex(0);
            }
        }
    }
    void OnClick()
    {
        OnMainSceneGateClick();
    }

    public void OnMainSceneGateClick()
    {
        // Only the common and arena sub-scenes are checked; in any other scene type the click goes
        // straight through.
        if ((GameData.curSceneType == SceneType.eSubCommon && !SubScene.IsEnterNextFloor()) ||
            (GameData.curSceneType == SceneType.eSubArena && !ArenaScene.IsAllEnd()))
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            CommonTooltip.Instance.ShowToast(Localization.Get("at_must_kill_all_monster"), 3f);
            return;
        }
        // curSceneObject is read again after SwitchScene, so the object shown is whatever that
        // call leaves there.
        GameData.curSceneObject.SetActive(false);
        GameData.SwitchScene(SceneType.eMain);
        GameData.curSceneObject.SetActive(true);
        SubSceneEntry.curEntry.spriteAni.PlayAtSheetIndex(1);
    }
}
