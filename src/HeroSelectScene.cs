/*
 * Builds the hero selection screen on start. It plays the main background music, then clones the
 * template avatar under hero_list once for each hero the current user owns. Each clone gets its
 * hero's data, a sprite and a place in a row. The clone of the currently active hero is clicked in
 * code, so the detail panel opens already showing that hero.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
/// <summary>
/// 选择hero场景
/// </summary>
public class HeroSelectScene : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        #region 播放背景音乐
        AudioManager.GetInstance().PlayMainBg();
        #endregion

        #region hero列表
        GameObject decorate = GameObject.Find("hero_list");
        if (decorate != null)
        {
            List<HeroAttrClone> list =  UserHeroAttribute.GetUserHeroListByUserId(GameData.uuid);    // 获取hero的列表

            // This child serves only as a template for the clones and is destroyed after the loop.
            GameObject goOrig = decorate.transform.Find("skills_pic").gameObject;
            Vector3 pos = new Vector3(decorate.transform.position.x,decorate.transform.position.y,decorate.transform.position.z);
            int mainHeroId = HeroDatabase.GetCurrentActiveHeroId(GameData.uuid);
            for (int i = 0; i < list.Count; i++)
            {
                HeroAttrClone attr = list[i];
                GameObject go = UnityEngine.Object.Instantiate(goOrig) as GameObject;
                go.name = "skill_pic_" + i;
                go.transform.parent = decorate.transform;
                go.transform.localScale = goOrig.transform.localScale;
                // Clones sit 350 local units apart along x, starting from the template's position.
                // For example, the third hero (i = 2) sits 700 units to its right.
                go.transform.localPosition = new Vector3(goOrig.transform.localPosition.x + 350 * i, goOrig.transform.localPosition.y,goOrig.transform.localPosition.z);
                var behv = go.GetComponent<HeroSelectAvatarButton>();
                if (behv != null)
                {
                    behv.attr = attr;
                }
                #region 图片设置
                UISprite usprPic = go.GetComponent<UISprite>();
                // Only the hero with id 2 gets the idle sprite; every other hero shares one
                // sprite.
                if(attr.id == 2)
                {
                    usprPic.spriteName = "ibtn_playeridle";
                }
                else
                {
                    usprPic.spriteName = "ibtn_skill_6_pressed";
                }
                #endregion

                #region 选中当前主角
                if(mainHeroId == attr.id)
                {
                    // Runs the clone's OnClick, which fills the detail panel and sets the select
                    // button's hero.
                    go.SendMessage("OnClick");
                }
                #endregion
            }

            NGUITools.Destroy(goOrig);
        }
        #endregion
    }

    // Update is called once per frame
    void Update()
    {

    }
}
