/*
 * Ends the FxWorkBase lifecycle once its ParticleSystem and all child particle systems have
 * finished.
 */
using UnityEngine;

public class CrushGridFx : FxWorkBase 
{
    protected override bool CheckEnd()
    {
        return !GetComponent<ParticleSystem>().IsAlive(true);
    }

    protected override void EndWork()
    {
        base.EndWork();
      
    }
}
