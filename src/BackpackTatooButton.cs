/*
 * Button that holds one learned buff. Clicking it makes the button the tattoo panel's selection,
 * which shows that buff's name and detail.
 */
using UnityEngine;

public class BackpackTatooButton : MonoBehaviour {
	public UISprite iconSprite;
	public UIButtonColor buttonColor;
	private GodBuffAttribute mAttr;

	public GodBuffAttribute Attr {
		get {
			return mAttr;
		}
		set {
			mAttr = value;
		}
	}

	void OnClick()
	{
		BackpackInit.Instance.tatooPanel.Select = this;
	}
}
