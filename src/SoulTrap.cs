/*
 * Trap that picks one of two animations at random and, once triggered, applies CurseAffix with -2.
 */
using UnityEngine;

public class SoulTrap : TrapBase 
{
    protected override void Awake()
    {
        base.Awake();

        UISpriteAnimation uiSpriteAnimation = GetComponent<UISpriteAnimation>();

        if (uiSpriteAnimation != null)
        {
            // Integer Random.Range excludes 100, so the roll is 1 to 99; an even roll picks set 1
            // and an odd roll set 2.
            int flag = Random.Range(1,100) % 2;

            if (flag == 0)
            {
                uiSpriteAnimation.namePrefix = "soul_trap_1_";
            }
            else
            {
                uiSpriteAnimation.namePrefix = "soul_trap_2_";
            }
        }
    }

    protected override void Start()
    {
        base.Start();

        //玩家灵魂状态
        CurseAffix.SetEffect(-2);
    }
}
