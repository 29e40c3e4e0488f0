/*
 * Missile effect with a random particle material. When its move completes, it deals the configured
 * damage and magic type from Owner to Target if the target is alive. It destroys itself one second
 * later.
 */
using UnityEngine;
using System.Collections;

public class HeroMissileSkillFx : FxWorkBase
{
    public int damage;
    public MagicType magicType;
    public CurveAnimation curve;
    public Material[] materials;
    
    protected override void Start()
    {        
        base.Start();
        ParticleSystem ps = GetComponent<ParticleSystem>();
       
        // The integer Random.Range excludes its upper bound, so any material can be picked.
        // materials must not be empty.
        Material randomMaterial = materials[Random.Range(0,materials.Length)];
        
        ps.renderer.sharedMaterial = randomMaterial;
    }

    /// <summary>
    /// Called by name on move completion, for example by the iTween oncomplete that CurveAnimation
    /// sends to this object.
    /// </summary>
    void OnMoveToEnd()
    {        
        if (Target.CheckAlive())
        {
            Target.TakeMagicDamage(Owner, damage, magicType, EquipSlot.eUnknow, false, true);
        }
        StartCoroutine(DestroySelf());
    }

    IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(1f);
        NGUITools.Destroy(gameObject);
    }
}
