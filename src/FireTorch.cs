/*
 * Torch that destroys itself at Start when it is bound to a mask grid whose bind type is eNpc.
 */
using UnityEngine;

public class FireTorch : MonoBehaviour
{

	public MaskGrid bindMask;

	void Start ()
	{
		if (bindMask && bindMask.bindType == MaskGridBindType.eNpc) {
			NGUITools.Destroy (gameObject);
		}
	}
	

}
