/// <summary>
/// Base UI type carrying one global enable flag shared by all instances.
/// </summary>
public class UIBase : ObjectBase
{
    public static bool isEnable = true;
}
