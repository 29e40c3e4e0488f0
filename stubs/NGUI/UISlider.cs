// Stand-in for NGUI's UISlider: a progress bar that the player drags; it holds its value.
public class UISlider : UIProgressBar
{
}
