using UnityEngine;

/// <summary>
/// The prop panel of the main scene: one prop chosen among those on sale and one among those
/// bought; the chosen button shows its selected sprite.
/// </summary>
public class MainScenePropPanel : MonoBehaviour
{
    private MainScenePropSelectButton mSaleButton;
    private MainScenePropSelectButton mBuyedButton;

    public MainScenePropSelectButton SelectedSaleButton
    {
        get { return mSaleButton; }
        set { mSaleButton = Select(mSaleButton, value); }
    }

    public MainScenePropSelectButton SelectedBuyedButton
    {
        get { return mBuyedButton; }
        set { mBuyedButton = Select(mBuyedButton, value); }
    }

    protected MainScenePropSelectButton Select(MainScenePropSelectButton last, MainScenePropSelectButton button)
    {
        if (last != null)
        {
            last.selectedSpite.gameObject.SetActive(false);
        }
        if (button != null)
        {
            button.selectedSpite.gameObject.SetActive(true);
        }
        return button;
    }
}
