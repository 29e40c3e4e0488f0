/*
 * A prop that, in the main scene outside boss rounds, creates an exit effect at the static
 * portal's position and hands that effect to the portal's bound Portal component. CheckIsTrigger
 * also refuses use when a portal exists but its object is inactive.
 */
using UnityEngine;

public class PortalEyeSkill : PropSkillBase
{
    public PortalEyeSkill() : base()
    {
        isTargetSelf = true;
    }
    /// <summary>
    /// This field is static. When it is null or its object is inactive, DoWork creates nothing but
    /// still returns true.
    /// </summary>
    public static MaskGrid portal = null;

    public override bool CheckIsTrigger(ref string tips)
    {
        if(!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        if (GameData.isBossRound)
        {
            tips = Localization.Get("ppc_boss");
            return false;
        }
        if(GameData.curSceneType != SceneType.eMain)
        {
            tips = Localization.Get("ppc_only_effect_in_main_scene");
            return false;
        }
        if (portal != null && !portal.gameObject.activeSelf)
        {
            tips = Localization.Get("ppc_portal_eye_opened");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if ( portal != null && portal.gameObject.activeSelf)
        {
            GameObject fx = SkillFxManager.CreateExit(portal.transform.localPosition);
            Portal outPortal = portal.bindObject.GetComponent<Portal>();
            if(outPortal != null)
            {
                // The Portal component keeps a reference to the created effect object.
                outPortal.fxObj = fx;
            }
        }
        return true;
    }
}
