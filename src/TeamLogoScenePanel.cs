/*
 * When the logo ends, shows the loading screen for the main scene.
 */
using UnityEngine;

public class TeamLogoScenePanel : MonoBehaviour {

    public void OnEndLogo()
    {
        CommonTooltip.Instance.ShowLoading("main", true, true);
    }
}
