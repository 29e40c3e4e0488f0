/*
 * A gate on the main board that leads into a side scene. A click stores this entry in curEntry,
 * which SubSceneGate uses on the way back, and then runs the handler for its type. The common,
 * arena and carnival handlers need both idle flags and go through CheckIsHasKey, which spends a
 * key only while GameData.isSubSceneBossGate is set. The turn-over handler needs no key and only
 * opens a panel.
 */
using UnityEngine;
using System.Collections;

public class SubSceneEntry : MonoBehaviour
{
    public SubSceneType type = SubSceneType.eCommon;
    public UISprite sprite;
    public MutiSpriteAnimation spriteAni;

    /// <summary>
    /// The last entry clicked; SubSceneGate plays its second sprite sheet on the return to the main
    /// scene.
    /// </summary>
    public static SubSceneEntry curEntry;

    /// <summary>
    /// Set after a common or arena entry, so a second click only plays the wrong sound.
    /// </summary>
    private bool hasEnter = false;

    public GameObject bindObect;
    void OnClick()
    {
        curEntry = this;
        switch (this.type)
        {
            case SubSceneType.eCommon:
                StartCoroutine(OnSubSceneGateClick());
                break;
            case SubSceneType.eArena:
                StartCoroutine(OnArenaSceneGateClick());
                break;
            case SubSceneType.eCarnival:
                StartCoroutine(OnCarnivalSceneGateClick());
                break;
            case SubSceneType.eTurnOver:
                OnTurnOverSceneGateClick();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns false without spending anything when the boss gate flag is not set, so the keyed
    /// handlers then do nothing. Without a key it plays the wrong sound and a toast. With a key,
    /// one is spent, the bound object shown, the animation started (not for arena) and the flag
    /// cleared, so one key opens one gate.
    /// </summary>
    protected bool CheckIsHasKey()
    {
        if (GameData.isSubSceneBossGate)
        {
            if (GameData.KeyCount <= 0)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"), 3f);
                return false;
            }
            GameData.KeyCount -= 1;
            if (bindObect != null)
            {
                bindObect.SetActive(true);
            }
            if (type != SubSceneType.eArena) 
            {
                spriteAni.PlayAtSheetIndex(0);
            }
            GameData.isSubSceneBossGate = false;
            return true;
        }
        return false;
    }

    public IEnumerator OnSubSceneGateClick()
    {
        if (MonsterBase.isActorIdle == false || Hero.bIsIdelHero == false)
        {
            yield break;
        }
        if (this.hasEnter == true)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
        else if (CheckIsHasKey())
        {
            // The key is already spent before this one-second wait.
            yield return new WaitForSeconds(1.0f);
            SubScene.EnterTurnOverScene();
            this.hasEnter = true;
            if (bindObect != null)
            {
                bindObect.SetActive(false);
            }
        }
    }

    public IEnumerator OnArenaSceneGateClick()
    {
        if (MonsterBase.isActorIdle == false || Hero.bIsIdelHero == false)
        {
            yield break;
        }
        if (this.hasEnter == true)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
        else if (CheckIsHasKey())
        {
            yield return new WaitForSeconds(1.0f);
            // An eArenaOnce event that has appeared once is moved to its second appearance and
            // saved; otherwise a new arena event is built and dispatched instead.
            EventAttribute attribute = GameData.GetEvent(QuestEventType.eArenaOnce);
            if (attribute != null && attribute.isAppearedOnce == 1)
            {
                attribute.isAppearedOnce++;
                attribute.updateInstanceMy();
            }
            else
            {
                attribute = new EventAttribute();
                attribute.name = "Arena";
                attribute.npcName = "Npc";
                attribute.conversationName = "Arena";
                attribute.isInSubScene = false;
                attribute.isRandom = false;
            }
            EventDispatcher.ClampEvent(attribute, 1);
            this.hasEnter = true;
        }
    }

    public IEnumerator OnCarnivalSceneGateClick()
    {
        // isHasOpenCarnivalGate lets the carnival be entered only once.
        if (!MonsterBase.isActorIdle || !Hero.bIsIdelHero || GameData.isHasOpenCarnivalGate)
        {
            yield break;
        }
        if (CheckIsHasKey())
        {
            yield return new WaitForSeconds(1.0f);
            var scene_carnival = Resources.Load(GameData.GetRootLocation("carnival_scene"), typeof(GameObject)) as GameObject;
            if (scene_carnival != null)
            {
                GameObject diablo_scene = GameObject.Find("UI Root");
                if (diablo_scene != null)
                {
                    // The hidden UI Root is stored in curSceneObject before the scene switch.
                    GameData.curSceneObject = diablo_scene;
                    diablo_scene.SetActive(false);
                    GL.Clear(true, true,Color.black);

                    // The carnival scene is instantiated and recorded on the first visit; later
                    // visits reactivate the recorded instance.
                    if (!GameData.HasSceneInfo(SceneType.eSubCarnival))
                    {
                        GameObject scene = GameObject.Instantiate(scene_carnival) as GameObject;
                        GameData.RecordSceneInfo(SceneType.eSubCarnival, scene);
                    }
                    else
                    {
                        GameData.GetSceneInfo(SceneType.eSubCarnival).scene.SetActive(true);
                    }
                    GameData.SwitchScene(SceneType.eSubCarnival);
                    GameData.isHasOpenCarnivalGate = true;
                    NGUITools.Destroy(bindObect);
                }
            }
        }
    }

    /// <summary>
    /// There is no key or hasEnter check here; the flag set below lets the panel open only once,
    /// and the entry sprite is grayed.
    /// </summary>
    public void OnTurnOverSceneGateClick()
    {
        if (!MonsterBase.isActorIdle || !Hero.bIsIdelHero || GameData.isHasOpenTurnOverGate)
        {
            return;
        }
        var scene_turnover_panel = Resources.Load(GameData.GetScriptLocation("turnover_panel")) as GameObject;
        GameObject turnover_panel = GameObject.Instantiate(scene_turnover_panel) as GameObject;
        turnover_panel.name = "turn_over_game";
        turnover_panel.transform.parent = BattlePage.battlePage.root.transform;
        turnover_panel.transform.localPosition = Vector3.zero;
        turnover_panel.transform.localScale = new Vector3(1, 1, 1);
        turnover_panel.GetComponent<UIPanel>().depth = BattlePage.GetNewPanelDepth();
        GameData.isHasOpenTurnOverGate = true;
        UISprite temp = gameObject.GetComponent<UISprite>();
        if (temp != null)
        {
            temp.color = Color.gray;
        }
    }
}
