/*
 * Offers to turn a selected prop into HP or MP. Begin stores the PropUI, places the choice next to
 * that prop, shows both amounts and plays the tween. Either click restores the hero, hides the
 * prop, clears the selection and counts one used prop.
 */
using UnityEngine;

public class CommonTooltipTurn : MonoBehaviour
{
    public UILabel hpLabel;
    public UILabel mpLabel;
    public UIPlayTween playTween;
    public GameObject propTurnObj;

    private PropUI propUI;

    public void Begin(PropUI prop)
    {
        this.propUI = prop;
        // x moves 38 to the left per prop index: index 0 gives -70, and index 2 gives -146.
        this.propTurnObj.transform.localPosition = new Vector3(-70 + prop.propIndex * -38, -104, 0);
        this.gameObject.SetActive(true);
        hpLabel.text = prop.propAttr.transferHP.ToString();
        mpLabel.text = prop.propAttr.transferMP.ToString();
        playTween.Play(true);
    }

    public void OnHpTransferClick()
    {
        Hero hero = Hero.GetInstance();
        Debug.Log("Blood");
        hero.RestoreHp(propUI.propAttr.transferHP);
        this.propUI.gameObject.SetActive(false);
        PropUI.ClearSelectProp();
        DataStatistics.data.usedProps++;
    }

    public void OnMpTransferClick()
    {
        Hero hero = Hero.GetInstance();
        Debug.Log("Magic");
        hero.RestoreMp(propUI.propAttr.transferMP);
        this.propUI.gameObject.SetActive(false);
        PropUI.ClearSelectProp();
        DataStatistics.data.usedProps++;
    }
}
