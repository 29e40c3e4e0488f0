using UnityEngine;

public class BombTrap : TrapBase
{
    //爆炸延期时间
    public float delay = 0;

    protected override void Start()
    {
        base.Start();

        // The bomb effect runs on HelpBehavior with a 0.1 second delay, so it outlives the trap
        // object, which is destroyed after "delay" seconds, 0 by default.
        HelpBehavior.GetInstance().StartCoroutine(HelpBehavior.GetInstance().ShowBombFx(0.1f, matrixPos, transform.localPosition));

        Destroy(gameObject, delay);

        ResetOccupancyGrid();

        // Fixed damage of 2, also shown in red over the hero.
        int damage = 2;
        Hero.GetInstance().DecreaseHP(damage);
        Hero.GetInstance().showUIFloatString(damage.ToString(), Color.red);
    }

    public override void OnRightClick()
    {
    }
}
