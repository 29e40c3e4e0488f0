// Stand-in for NGUI's UIDrawCall: one batch of a panel's widgets drawn with one material. Nothing
// is drawn here; the panel only counts them.
public class UIDrawCall
{
}
