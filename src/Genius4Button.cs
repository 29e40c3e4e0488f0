/*
 * Drives a four-button attribute wheel and the panels it reveals. All buttons share static
 * references to the four buttons and the panels, filled by whichever instance starts first. They
 * also share static flags that block clicks while the wheel rotates, slides down or slides back
 * up. A click rotates the parent until the clicked button reaches direction 0, then slides the
 * wheel down and shows the detail, degree and matching genius panels. Once the wheel is at the
 * bottom, clicks on the side buttons only rotate the wheel and swap the genius panel;
 * DismissPanels reverses the slide and clears the state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Genius4Button : MonoBehaviour
{
    //左边出现的按钮
    public static Genius4Button strBtn = null;
    public static Genius4Button staBtn;
    public static Genius4Button dexBtn;
    public static Genius4Button intBtn;

    //出现的详细面板
    public static UIPanel degreePanel;
    public static UIPanel detailPanel;
    public static UIPanel geniusStrPanel;
    public static UIPanel geniusStaPanel;
    public static UIPanel geniusDexPanel;
    public static UIPanel geniusIntPanel;

    //方向属性
    public int direction;

    //选择属性
    public AttrType attrType;
    /// <summary>
    /// The last clicked attribute, shared by every button.
    /// </summary>
    public static AttrType selectAttrType;

    //旋转和移动的动画状态
    public static bool isRotateAnimating = false;
    /// <summary>
    /// Set while the wheel slides down and cleared by OnMoveToEnd. isMoveToBottom then stays true
    /// until OnMoveUpEnd.
    /// </summary>
    public static bool isMoveToEndAnimating = false;
    public static bool isMoveToBottom = false;
    /// <summary>
    /// Set by DismissPanels while the wheel slides back up. Clicks made at the bottom are ignored
    /// until OnMoveUpEnd clears it.
    /// </summary>
    public static bool isMovingUp = false;
	
	void Start()
    {   
        //找到左侧的按钮
        if (strBtn == null)
        {
            // Only the first Start to run finds the sibling buttons. Later instances see the
            // static already filled and reuse it.
            strBtn = transform.parent.FindChild("str_btn").GetComponent<Genius4Button>();
        }

        if (staBtn == null)
        {
            staBtn = transform.parent.FindChild("sta_btn").GetComponent<Genius4Button>();
        }

        if (dexBtn == null)
        {
            dexBtn = transform.parent.FindChild("dex_btn").GetComponent<Genius4Button>();
        }

        if (intBtn == null)
        {
            intBtn = transform.parent.FindChild("int_btn").GetComponent<Genius4Button>();
        }

        //找到右侧的panel
        if (degreePanel == null)
        {
            degreePanel = transform.parent.parent.FindChild("degree_panel").GetComponent<UIPanel>();
            // Panels are found two levels up and start at alpha 0, so they stay hidden until a
            // button is chosen.
            degreePanel.alpha = 0;
        }

        if (detailPanel == null)
        {
            detailPanel = transform.parent.parent.FindChild("detail_panel").GetComponent<UIPanel>();
            detailPanel.alpha = 0;
        }

        //找到geniuspanel
        if (geniusStrPanel == null)
        {
            geniusStrPanel = transform.parent.parent.FindChild("genius_str_panel").GetComponent<UIPanel>();
            geniusStrPanel.alpha = 0;
        }

        if (geniusStaPanel == null)
        {
            geniusStaPanel = transform.parent.parent.FindChild("genius_sta_panel").GetComponent<UIPanel>();
            geniusStaPanel.alpha = 0;
        }

        if (geniusDexPanel == null)
        {
            geniusDexPanel = transform.parent.parent.FindChild("genius_dex_panel").GetComponent<UIPanel>();
            geniusDexPanel.alpha = 0;
        }

        if (geniusIntPanel == null)
        {
            geniusIntPanel = transform.parent.parent.FindChild("genius_int_panel").GetComponent<UIPanel>();
            geniusIntPanel.alpha = 0;
        }
	}

    /// <summary>
    /// Wraps the value one lap into the range 0..3, with positions a quarter turn apart: setting -1
    /// stores 3 and setting 4 stores 0. It is applied to all four buttons together, so their layout
    /// relative to each other stays fixed.
    /// </summary>
    public int Direction
    {
        get{ return direction; }
        set
        { 
            direction = value;
            if (direction > 3)
            {
                direction -= 4;
            }
            else if (direction < 0)
            {
                direction += 4;
            }
        }
    }

    void Update()
    {
        if (isRotateAnimating)
        {
            // Sets the world rotation from the button's height alone, every frame, so the parent's
            // spin does not turn the button itself.
            transform.rotation = Quaternion.LookRotation(new Vector3(0, transform.position.y, 1));
        }
    }

    void OnClick()
    {
        Debug.Log("you click : " + attrType);

        if (isMoveToBottom)
        {
            // At the bottom, only the side buttons at 1 or 3 can be picked: 0 is already selected
            // and 2 is opposite.
            if (isMovingUp || isMoveToEndAnimating || isRotateAnimating || direction == 0 || direction == 2)
            {
                return;
            }

            // Turns the clicked button to 0. From 1 the step is 1, and 1 - 1 = 0; from 3 it is -1,
            // and 3 + 1 = 4 wraps to 0. The genius panel changes at once, and the wheel turns 90
            // or -90 degrees.
            int degrees = 2 - direction;

            strBtn.Direction = strBtn.Direction - degrees;
            staBtn.Direction = staBtn.Direction - degrees;
            dexBtn.Direction = dexBtn.Direction - degrees;
            intBtn.Direction = intBtn.Direction - degrees;

            ShowGeniusPanel(attrType);
            Rotate(degrees * 90);
            selectAttrType = attrType;
        }
        else
        {
            if (isMoveToEndAnimating || isRotateAnimating)
            {
                return;
            }

            // The button is already at the front. The code waits half of the one-second slide,
            // then shows the genius panel while the wheel moves down.
            if (direction == 0)
            {
                //出现面板
                StartCoroutine(YiedShowGeniusPanel(attrType));
                MoveToEnd();
            }
            else
            {
                // The target is again 0, except from 2, where 2 - 2 would be 0. A step of 2 is
                // used instead: a half turn, and 2 - 2 = 0. OnRotateEnd on this button then starts
                // the slide.
                int degrees = 2 - direction;
                if (direction == 2)
                {
                    degrees = 2;
                }

                strBtn.Direction = strBtn.Direction - degrees;
                staBtn.Direction = staBtn.Direction - degrees;
                dexBtn.Direction = dexBtn.Direction - degrees;
                intBtn.Direction = intBtn.Direction - degrees;
                
                Rotate(degrees * 90);
            }

            selectAttrType = attrType;
        }
    }

    void OnRotateEnd()
    {
        // iTween calls this on the clicked button, because Rotate names that button as the
        // completion target, so attrType is the chosen attribute.
        isRotateAnimating = false;

        if (!isMoveToBottom)
        {
            //出现面板
            StartCoroutine(YiedShowGeniusPanel(attrType));
            MoveToEnd();
        }
    }

    void OnMoveToEnd()
    {
        // From here on, OnClick takes the bottom branch.
        isMoveToEndAnimating = false;
        isMoveToBottom = true;
    }

    void RefreshDegree(AttrType type)
    {
        // Sets the degree panel background by attribute; any other value leaves the sprite
        // unchanged.
        UISprite sp = degreePanel.transform.FindChild("bg").GetComponent<UISprite>();

        switch(type)
        {
            case AttrType.eStrength:
                sp.spriteName = "yellow";
                break;
            case AttrType.eStamina:
                sp.spriteName = "green";
                break;
            case AttrType.eDex:
                sp.spriteName = "black";
                break;
            case AttrType.eIntelligence:
                sp.spriteName = "blue";
                break;
            default:
                break;
        }
    }

    IEnumerator YiedShowGeniusPanel(AttrType type)
    {
        // Half of the one-second slide in MoveToEnd.
        yield return new WaitForSeconds(0.5f);

        ShowGeniusPanel(type);
    }

    void ShowGeniusPanel(AttrType type)
    {
        RefreshDegree(type);
        GeniusButton.ClearText();

        // All four genius panels go to alpha 0 before the chosen one is activated, so only one
        // shows at a time.
        geniusStrPanel.alpha = 0;
        geniusStaPanel.alpha = 0;
        geniusDexPanel.alpha = 0;
        geniusIntPanel.alpha = 0;

        switch(type)
        {
            case AttrType.eStrength:
                geniusStrPanel.gameObject.SetActive(true);
                Genius4Button.FadeTo(geniusStrPanel.gameObject, 1);
                geniusStaPanel.gameObject.SetActive(false);
                geniusDexPanel.gameObject.SetActive(false);
                geniusIntPanel.gameObject.SetActive(false);
                break;
            case AttrType.eStamina:
                geniusStrPanel.gameObject.SetActive(false);
                geniusStaPanel.gameObject.SetActive(true);
                Genius4Button.FadeTo(geniusStaPanel.gameObject, 1);
                geniusDexPanel.gameObject.SetActive(false);
                geniusIntPanel.gameObject.SetActive(false);
                break;
            case AttrType.eDex:
                geniusStrPanel.gameObject.SetActive(false);
                geniusStaPanel.gameObject.SetActive(false);
                geniusDexPanel.gameObject.SetActive(true);
                Genius4Button.FadeTo(geniusDexPanel.gameObject, 1);
                geniusIntPanel.gameObject.SetActive(false);
                break;
            case AttrType.eIntelligence:
                geniusStrPanel.gameObject.SetActive(false);
                geniusStaPanel.gameObject.SetActive(false);
                geniusDexPanel.gameObject.SetActive(false);
                geniusIntPanel.gameObject.SetActive(true);
                Genius4Button.FadeTo(geniusIntPanel.gameObject, 1);
                break;
            default:
                break;
        }
    }

    static void DismissGeniusPanel()
    {
        geniusStrPanel.gameObject.SetActive(false);
        geniusStaPanel.gameObject.SetActive(false);
        geniusDexPanel.gameObject.SetActive(false);
        geniusIntPanel.gameObject.SetActive(false);
    }

    void MoveToEnd()
    {
        // Shows the side panels, then slides the whole wheel to local y -750 over one second.
        // OnMoveToEnd marks the bottom state when the slide ends.
        ShowDetailPanel();
        ShowDegreePanel();

        isMoveToEndAnimating = true;
        iTween.MoveTo(
            transform.parent.gameObject,
            iTween.Hash(
                "position",
                new Vector3(0, -750, 0),
                "time",
                1f,
                "islocal",
                true,
                "easeType",
                iTween.EaseType.linear,
                "oncompletetarget",
                gameObject,
                "oncomplete",
                "OnMoveToEnd"
                )
        );
    }

    void Rotate(float degree)
    {
        // Raised before the tween starts, so clicks on any button are refused until OnRotateEnd.
        isRotateAnimating = true;

        // RotateAdd turns the parent about z relative to its current angle, so repeated quarter
        // turns add up.
        iTween.RotateAdd(
            transform.parent.gameObject,
            iTween.Hash(
                "amount",
                new Vector3(0, 0, degree),
                "time",
                1f,
                "oncompletetarget",
                gameObject,
                "oncomplete",
                "OnRotateEnd"
                )
        );
    }

    /// <summary>
    /// 出现Degree
    /// </summary>
    void ShowDegreePanel()
    {
        Genius4Button.FadeTo(degreePanel.gameObject, 1);
        // Slides to local x -1024, the mirror image of the detail panel at 1024.
        iTween.MoveTo(
            degreePanel.gameObject,
            iTween.Hash(
                "position",
                new Vector3(-1024f, 0, 0),
                "time",
                1f,
                "islocal",
                true,
                "easeType",
                iTween.EaseType.linear
                )
        );

        degreePanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// 出现详细面板
    /// </summary>
    void ShowDetailPanel()
    {
        Genius4Button.FadeTo(detailPanel.gameObject, 1);
        iTween.MoveTo(
            detailPanel.gameObject,
            iTween.Hash(
                "position",
                new Vector3(1024f, 0, 0),
                "time",
                1f,
                "islocal",
                true,
                "easeType",
                iTween.EaseType.linear
                )
        );

        detailPanel.gameObject.SetActive(true);
    }

    public static void FadeTo(GameObject obj, float alphaValue)
    {
    }

    /// <summary>
    /// Static so the back button can call it without a button reference. It pushes the side panels
    /// further out to ±1424, slides the wheel back to the origin and hides all genius panels at
    /// once. OnMoveUpEnd runs on strBtn when the slide finishes.
    /// </summary>
    public static void DismissPanels()
    {
        iTween.MoveTo(
            degreePanel.gameObject,
            iTween.Hash(
                "position",
                new Vector3(-1424f, 0, 0),
                "time",
                1f,
                "islocal",
                true,
                "easeType",
                iTween.EaseType.linear
                )
              );

        iTween.MoveTo(
            detailPanel.gameObject,
            iTween.Hash(
                "position",
                new Vector3(1424f, 0, 0),
                "time",
                1f,
                "islocal",
                true,
                "easeType",
                iTween.EaseType.linear
                )
              );

        FadeTo(degreePanel.gameObject, 0);
        FadeTo(detailPanel.gameObject, 0);

        // Blocks clicks in the bottom state while the wheel slides up.
        isMovingUp = true;

        iTween.MoveTo(
            strBtn.transform.parent.gameObject,
            iTween.Hash(
                "position",
                new Vector3(0, 0, 0),
                "time",
                1f,
                "islocal",
                true,
                "easeType",
                iTween.EaseType.linear,
                "oncompletetarget",
                strBtn.gameObject,
                "oncomplete",
                "OnMoveUpEnd"
                )
              );

        DismissGeniusPanel();
    }

    /// <summary>
    /// Returns the wheel to the top state, so the next click takes the top branch again. It also
    /// deactivates the side panels that have slid out.
    /// </summary>
    void OnMoveUpEnd()
    {
        isMovingUp = false;
        isMoveToBottom = false;

        degreePanel.gameObject.SetActive(false);
        detailPanel.gameObject.SetActive(false);
    }
}
