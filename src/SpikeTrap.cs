/*
 * Once triggered, plays the trap sound and hits the hero for 2 to 5 physical damage.
 */
using UnityEngine;


public class SpikeTrap :  TrapBase 
{
    protected override void Start()
    {
        base.Start();

        Singleton2Mono<AudioManager>.GetInstance().PlayTrapSound();

        Hero.GetInstance().TakePhysicalHit(Random.Range(2,6), false, true);
    }
}
