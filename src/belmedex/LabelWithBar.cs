using System.Windows.Forms;

namespace belmedex
{
    /// <summary>
    /// A label that carries a progress value, mVal of maxVal, beside its text.
    /// </summary>
    public class LabelWithBar : Label
    {
        public int mVal;
        public int maxVal;
    }

    /// <summary>
    /// The status strip form of LabelWithBar.
    /// </summary>
    public class ToolStripStatusLabelWithBar : ToolStripStatusLabel
    {
        public int mVal;
        public int maxVal;
    }
}
