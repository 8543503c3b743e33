using System.Collections.Generic;

namespace SpectrumViewer
{
	public partial class frm_EnergyCal : System.Windows.Forms.Form
	{
            static internal bool calibrated = false;
            bool cancel = false;
            double newZero = 0.0;
            double newGain = 0.0;
            double newQuad = 0.0;
            static bool wasCalibrated = false;

            List<double> energyPoints;
            List<double> channelPoints;
            List<double> pointsCalc;
			
		public System.Windows.Forms.Button cmd_Cancel;
		public System.Windows.Forms.Button cmd_Return;
		public System.Windows.Forms.GroupBox _Frame1_1;
		public System.Windows.Forms.ListBox List1;
		public System.Windows.Forms.GroupBox _Frame1_2;
		public System.Windows.Forms.Button cmd_Fit;
		public System.Windows.Forms.Label _Label1_2;
		public System.Windows.Forms.Label _Label1_1;
		public System.Windows.Forms.Button cmd_AddLine;
		public System.Windows.Forms.Button cmd_Delete;
		public System.Windows.Forms.GroupBox _Frame1_3;
		public System.Windows.Forms.ListBox List2;
		public System.Windows.Forms.Label _Label1_4;


        private NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection rubberBandZoom = new NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection();
        private NPlot.Windows.PlotSurface2D plotSurface2D2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button cmd_Clear;
        public System.Windows.Forms.ListBox listBox1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lbl_c;
        public System.Windows.Forms.Label lbl_a;
        public System.Windows.Forms.Label lbl_b;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ListBox listBoxStandardEnergies;
        private System.Windows.Forms.TextBox textBoxNewEnergy;
        public System.Windows.Forms.Button buttonChangeEnergy;
        private System.Windows.Forms.GroupBox groupBox2;


        #region Windows Form Designer generated code
        public frm_EnergyCal()
            : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            this.plotSurface2D2.RightMenu = NPlot.Windows.PlotSurface2D.DefaultContextMenu;

        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

		
		#endregion
    }
}
