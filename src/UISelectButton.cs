/*
 * Base for selectable buttons; Select and UnSelect do nothing unless overridden.
 */
using UnityEngine;

public class UISelectButton : MonoBehaviour
{
    public virtual void Select()
    { }

    public virtual void UnSelect()
    { }
}
