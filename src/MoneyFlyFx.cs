using UnityEngine;
using System.Threading;

public class MoneyFlyFx : PositionFxBase
{
    public int coinNum;
    private Hero hero;
    protected override void EndWork()
    {
        base.EndWork();
        hero = Hero.GetInstance();
        // The coin is added on a worker thread, outside Unity's main thread.
        Thread handlerThread = new Thread(new ThreadStart(Call));
        handlerThread.Start();
    }

    void Call()
    {
        hero.ChangeGoldCoins(coinNum);
    }
}
