/*
 * Back button handler: asks MainScene to dismiss its panels, then reactivates the main panel.
 */
using UnityEngine;

public class MainSceneAboutUs : MonoBehaviour {
	public MainScene mainScene;
	public void OnBackBtnClick() {
		mainScene.DismissAllPanel ();
		mainScene.mainPanel.gameObject.SetActive (true);
	}
}
