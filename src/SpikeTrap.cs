using UnityEngine;


public class SpikeTrap :  TrapBase 
{
    protected override void Start()
    {
        base.Start();

        Singleton2Mono<AudioManager>.GetInstance().PlayTrapSound();

        // Random.Range with ints excludes the top value, so the damage is 2 to 5.
        Hero.awb().__n83891d7fe85c33e52c8b4e58(Random.Range(2,6), false, true);
    }
}
