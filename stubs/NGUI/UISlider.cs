// Stand-in for NGUI's UISlider: a progress bar the user can drag (only its value is used here).
public class UISlider : UIProgressBar
{
}
