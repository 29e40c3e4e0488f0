/*
 * Clicking this tag sets the backpack's selected bag to index and clears the clicked slot.
 */
using UnityEngine;

#region BackpackBagTag
public class BackpackBagTag : MonoBehaviour
{
	public int index;
	public BackpackInit backpack;

    private void OnClick()
	{
		backpack.selectBag = index;
        BackpackSlot.SetClickSlotNone();
	}
}
#endregion
