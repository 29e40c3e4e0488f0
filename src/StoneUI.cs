using UnityEngine;

public class StoneUI : ObjectBase {
	
	// Use this for initialization
	protected override void Start () {
	}
	
	// Update is called once per frame
	protected override void Update () {
	}
	protected override void OnClick ()
	{
		base.OnClick();

	}
}
