using UnityEngine;

/// <summary>
/// The prop panel of the main scene: the props on sale and the ones bought for the next run.
/// </summary>
public class MainScenePropPanel : MonoBehaviour
{
    public MainScenePropSelectButton SelectedSaleButton;
    public MainScenePropSelectButton SelectedBuyedButton;
}
