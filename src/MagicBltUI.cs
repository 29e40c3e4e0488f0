using UnityEngine;

/// <summary>
/// The magic bottle on the battle page. It fills with soul (kills, soul fx, skills) up to its
/// maximum; props and auxiliaries pay in soul; drinking it turns the soul into life and mana.
/// The value is static, so it lasts across floors until ResetMagicVal.
/// </summary>
public class MagicBltUI : MonoBehaviour
{
    // False while the bottle is sealed (MagicBottleLockAffix).
    public static bool isEnable = true;
    // False while refilling is sealed (MbRestoreLockAffix).
    public static bool isRestoreEnable = true;

    protected static int magicVal = 0;
    protected static int maxVal = 100;
    // Soul per level of the bottle.
    protected static int levelVal = 10;
    // Percent of life added to each drink (SoulHpAffix).
    protected static int hpBase = 0;
    // Mana added to each drink (MbBaseIncAffix).
    protected static int magicBase = 0;

    public UILabel valLabel;

    public static int MagicVal()
    {
        return magicVal;
    }

    public static int GetMbLevel()
    {
        return magicVal / levelVal;
    }

    public static void IncreaseVal(int val)
    {
        if (isRestoreEnable)
        {
            IncreaseValEx(val);
        }
    }

    /// <summary>
    /// Fills even while refilling is sealed.
    /// </summary>
    public static void IncreaseValEx(int val)
    {
        magicVal = Mathf.Clamp(magicVal + val, 0, maxVal);
    }

    public static void IncreaseValToMax()
    {
        magicVal = maxVal;
    }

    public static void DecreaseVal(int val)
    {
        magicVal = Mathf.Max(0, magicVal - val);
    }

    public static void ResetMagicVal()
    {
        magicVal = 0;
    }

    /// <summary>
    /// Raises (or with a negative value lowers) the most soul the bottle holds.
    /// </summary>
    public static void IncMaxLvl(int val)
    {
        maxVal = Mathf.Max(levelVal, maxVal + val);
        magicVal = Mathf.Min(magicVal, maxVal);
    }

    public static void IncHpBase(int val)
    {
        hpBase += val;
    }

    public static void SetMagicBase(int val)
    {
        magicBase = val;
    }

    /// <summary>
    /// Drinks the bottle: the hero regains the bottle's fill as a share of life (plus hpBase
    /// percent) and one mana per level (plus magicBase); the bottle is empty afterwards.
    /// </summary>
    public void UseBottle()
    {
        Hero hero = Hero.GetInstance();
        if (hero == null || hero.state == ActorState.eDied || magicVal <= 0)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        float hpRate = (float)magicVal / maxVal + hpBase / 100f;
        int mpAmount = GetMbLevel() + magicBase;
        // A fuller bottle makes a bigger sound: the thirds of the maximum pick one of three.
        if (magicVal * 3 > maxVal * 2)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle3();
        }
        else if (magicVal * 3 > maxVal)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle2();
        }
        else
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle1();
        }
        magicVal = 0;
        hero.UseMagicBottle(hpRate, mpAmount);
    }

    void Update()
    {
        if (valLabel)
        {
            valLabel.text = magicVal.ToString();
        }
    }
}
