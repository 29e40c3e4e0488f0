using UnityEngine;

public class MoneyFlyFx : PositionFxBase
{
    public int coinNum;
    private Hero hero;
    protected override void EndWork()
    {
        base.EndWork();
        hero = Hero.GetInstance();
        // The coin is added on Unity's main thread.
        Call();
    }

    void Call()
    {
        hero.ChangeGoldCoins(coinNum);
    }
}
