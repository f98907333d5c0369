// Stand-in for MB.Controls.ColorSlider (a slider control): a TrackBar with the same Value, Minimum, Maximum and
// ValueChanged, and ColorSlider's defaults (0..100, value 50, no ticks).
namespace MB.Controls
{
    public class ColorSlider : System.Windows.Forms.TrackBar
    {
        public ColorSlider()
        {
            Maximum = 100;
            Value = 50;
            TickStyle = System.Windows.Forms.TickStyle.None;
        }
    }
}
