using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace belmedex

{
    [DesignerCategory("code")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip)]
    [ToolboxItem(true)]
    public class MyToolStripProgressBar : ToolStripProgressBar
    {

         /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        string label = "label";
        /// <summary>
        /// Use this constructor to create an instance that will be added to a container
        /// </summary>
        /// <param name="container">Container to add this to</param>
        /// <remarks>Use this constructor when you are creating a cotrol instance
        /// that is going to be added to a container.</remarks>

        public MyToolStripProgressBar(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }
        /// <summary>
        /// Use this constructor when you have already created an instance and you want to add it to its
        /// container at a later time
        /// </summary>
        /// <remarks>Use this constructor when you have already created an instance and you want to add
        /// it to its container at a later time.</remarks>

        public MyToolStripProgressBar()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left empty on purpose so no custom drawing is added; the base control still draws the
        /// bar.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
           this.ForeColor = System.Drawing.Color.LightSkyBlue;
        }
        #endregion
    }
    

   
}
