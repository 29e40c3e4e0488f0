using UnityEngine;

public class SubSceneGate : MonoBehaviour
{
    public UISprite sprite;
    public MutiSpriteAnimation spriteAni;

    private bool isOpened;

    /// <summary>
    /// Polls each frame until the side area is cleared, then plays the open animation once.
    /// </summary>
    void Update()
    {
        if (!isOpened)
        {
            if ((GameData.currentSceneType == SceneType.eSubCommon && SubScene.CheckCurrentSubSceneIsCleared()) ||
                (GameData.currentSceneType == SceneType.eSubArena && ArenaScene.CheckCurrentSubSceneIsCleared()))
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
        if ((GameData.currentSceneType == SceneType.eSubCommon && !SubScene.CheckCurrentSubSceneIsCleared()) ||
            (GameData.currentSceneType == SceneType.eSubArena && !ArenaScene.CheckCurrentSubSceneIsCleared()))
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            CommonTooltip.Instance.ShowToast(Localization.Get("at_must_kill_all_monster"), 3f);
            return;
        }
        // The main scene is deactivated and reactivated around the scene switch, so its disable
        // and enable handlers run.
        GameData.diabloScene.SetActive(false);
        GameData.SetCurrentScene(SceneType.eMain);
        GameData.diabloScene.SetActive(true);
        SubSceneEntry.curEntry.spriteAni.PlayAtSheetIndex(1);
    }
}
