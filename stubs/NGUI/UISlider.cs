// Stand-in for NGUI's UISlider: a progress bar the user can drag (its value and onChange are used here).
public class UISlider : UIProgressBar
{
}
