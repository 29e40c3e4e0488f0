using UnityEngine;

/// <summary>
/// Adds to the end-of-run coin bonus and, when IsMaxValScale is set, shows the coin buff icon.
/// </summary>
public class CoinBonusAffix : AttributeAffixBase
{
	protected override void SetEffect(float val)
	{
		if(target!=null)
		{
			// The bonus is a static total on GameOverUI, so effects from several sources stack by
			// addition.
			GameOverUI.coinBonus += val;
			Debug.Log ("CoinBonusAffix trigger!");
            if (IsMaxValScale)
            {
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCoinUp, 1);
            }
        }
	}

    protected override void UnInit()
	{
        if(IsMaxValScale)
        {
            // Only the icon is cleared on teardown; the amount already added to coinBonus stays.
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCoinUp, 0);
        }
        base.UnInit();
	}
}
