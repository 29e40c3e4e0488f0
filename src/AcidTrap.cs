/// <summary>
/// Trap that, once triggered through TrapBase, applies EtchAffix with value 2.
/// </summary>
public class AcidTrap : TrapBase
{
    protected override void Start()
    {
        base.Start();

        EtchAffix.SetEffect(2);
    }
}
