/*
 * Displays a spectrum and the results computed from it on an NPlot surface, with menus and toggle
 * buttons for the count scale, the grid, the drag mode and which data layers appear. Static flags
 * and spectrum details are set on the class and read when the form loads. MakePlot then clears the
 * surface and rebuilds every selected layer from the Zagauss and Ancalc data, followed by the
 * axes, the legend, the interactions and the grid. AddRawSpectrum allocates the per-channel arrays
 * that the other layers fill and sets the ranges that AddAxis reads. The radio buttons hold the
 * display state, and each matching menu item only checks its button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using NPlot;
using System.Windows.Forms;

using System.Drawing.Printing;
using BrivaNix;

namespace NPlotter
{
    public class PlotForm : System.Windows.Forms.Form
	{

        #region Windows-generated Member Declarations
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu MainMenu1;
        private System.Windows.Forms.MenuItem Mnu_File;
        private System.Windows.Forms.MenuItem Mnu_File_Exit;
        private System.Drawing.Printing.PrintDocument PrintDocument;
        private System.Windows.Forms.MenuItem Mnu_File_Print;
        private System.Windows.Forms.MenuItem MenuItem2;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.MenuItem Mnu_Options;
        private System.Windows.Forms.MenuItem Mnu_Grid;
        private System.Windows.Forms.MenuItem Mnu_Grid_None;
        private System.Windows.Forms.MenuItem Mnu_Grid_Coarse;
        private System.Windows.Forms.MenuItem Mnu_Grid_Fine;
        private System.Windows.Forms.MenuItem Mnu_Drag;
        private System.Windows.Forms.MenuItem Mnu_Drag_Zoom;
        private System.Windows.Forms.MenuItem Mnu_Drag_Vert;
        private System.Windows.Forms.MenuItem Mnu_Drag_Axis;
        private System.Windows.Forms.MenuItem Mnu_Guidelines;
        private System.Windows.Forms.MenuItem Mnu_Guide_Vertical;
        private System.Windows.Forms.MenuItem Mnu_Guide_Horizontal;
        private System.Windows.Forms.MenuItem Mnu_Bar2;
        private System.Windows.Forms.MenuItem Mnu_Bar1;
        private System.Windows.Forms.MenuItem Mnu_Colors;
        private System.Windows.Forms.MenuItem Mnu_Semi_Log;
        private System.Windows.Forms.MenuItem MenuItem1;
        private System.Windows.Forms.MenuItem Mnu_Linear;
        private System.Windows.Forms.MenuItem Mnu_Display;
        private System.Windows.Forms.MenuItem Mnu_Help;
        
        #endregion

        #region My Member Declarations
        /// <summary>
        /// Static, so these values are shared by every PlotForm instance; the title and the
        /// sensitivity layer are built from them on each redraw.
        /// </summary>
        private static string m_SpectrumFileName;
        private static string m_SpectrumID;
        private static float m_Sensitivity;
        /// <summary>
        /// Records which grid object is on the surface: 0 means none, 1 means myGrid_C (coarse) and
        /// 2 means myGrid_F (fine). The grid handlers read it to remove the right object before
        /// adding another.
        /// </summary>
        int nGridType = 0;

        /// <summary>
        /// Per-channel arrays, each sized to nChan in AddRawSpectrum. fX holds channel numbers, fE
        /// energies, fY raw counts, fSG_Y smoothed counts, fR the continuum, fC0 the convolute, fS
        /// the sensitivity, and fC2 a constant 0.1 line.
        /// </summary>
        double[]
        fX,
        fE,
        fY,
        fC0,
        fC1,
        fC2,
        fF,
        fS,
        fR,
        fSG_Y;

        /// <summary>
        /// Axis ranges gathered while the arrays are filled. AddAxis uses Xmin/Xmax and Ymin/Ymax
        /// for the bottom and left axes, and Cmin/Cmax for the right axis when the convolute is
        /// shown.
        /// </summary>
        double
        Xmin,
        Xmax,
        Ymin,
        Ymax,
        Cmin,
        Cmax,
        SG_Cmin,
        SG_Cmax,
        Fmin,
        Fmax,
        Rmin,
        Rmax;

        NPlot.LinePlot lpSpectrum;
        /// <summary>
        /// Grid objects are recreated on each MakePlot in AddInteractions, so these always refer to
        /// the instances currently known to the surface.
        /// </summary>
        NPlot.Grid myGrid_C, myGrid_F;
        /// <summary>
        /// Interaction objects are created once and reused, so the add and remove calls in the
        /// handlers act on the same instances.
        /// </summary>
        NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection rubberBandZoom = new NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection();
        NPlot.Windows.PlotSurface2D.Interactions.HorizontalDrag horizontalDrag = new NPlot.Windows.PlotSurface2D.Interactions.HorizontalDrag();
        NPlot.Windows.PlotSurface2D.Interactions.VerticalDrag verticalDrag = new NPlot.Windows.PlotSurface2D.Interactions.VerticalDrag();
        NPlot.Windows.PlotSurface2D.Interactions.AxisDrag axisDrag = new NPlot.Windows.PlotSurface2D.Interactions.AxisDrag(true);
        NPlot.Windows.PlotSurface2D.Interactions.VerticalGuideline verticalGuide = new NPlot.Windows.PlotSurface2D.Interactions.VerticalGuideline();
        NPlot.Windows.PlotSurface2D.Interactions.HorizontalGuideline horizontalGuide = new NPlot.Windows.PlotSurface2D.Interactions.HorizontalGuideline();
        private System.Windows.Forms.MenuItem menuItemData;
        private System.Windows.Forms.MenuItem menuItemRawData;
        private System.Windows.Forms.MenuItem menuItemSmoothedData;
        private System.Windows.Forms.MenuItem menuItemFittedPeaks;
        private System.Windows.Forms.MenuItem menuItemIdentifiedPeaks;
        private System.Windows.Forms.MenuItem menuItemConvolute;
        private System.Windows.Forms.MenuItem menuItem9;


        string SmoothedCountsFile = Output.AddStartupPath("SmoothedCounts.txt");
        string BackgroundFile = Output.AddStartupPath("SmoothedContinuum.txt");	
        string ConvoluteFile0 = Output.AddStartupPath("Convolute0.txt");
        string ConvoluteFile1 = Output.AddStartupPath("Convolute1.txt");
        string ConvoluteFile2 = Output.AddStartupPath("Convolute2.txt");
        string FittedPeaksFile = Output.AddStartupPath("FittedPeaks.txt");
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton radioButtonVerticalAndHorizontal;
        private System.Windows.Forms.RadioButton radioButtonRubberBand;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton radioButtonFine;
        private System.Windows.Forms.RadioButton radioButtonCoarse;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton radioButtonLinear;
        private System.Windows.Forms.RadioButton radioButtonSemiLog;
        private NPlot.Windows.PlotSurface2D plotSurface;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;

        

        /// <summary>
        /// Choose which layers MakePlot draws. PlotForm_Load copies them into the menu check marks,
        /// and the Data menu handlers update them together with those marks.
        /// </summary>
        private static bool
            m_INIplotRawData,
            m_INIplotSmoothedData,
            m_INIplotFittedPeaks,
            m_INIplotIdentifiedPeaks,
            m_INIplotConvolute;
        
        #endregion
        /// <summary>
        /// Designer setup runs first, because the lines after it replace components it created.
        /// </summary>
        public PlotForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            #region My Constructor
            // A new PrintDocument replaces the one from InitializeComponent, and its PrintPage
            // event is wired to PdPrintPage, which draws the plot.
            PrintDocument = new System.Drawing.Printing.PrintDocument();
            PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PdPrintPage);
            // Replaces the null context menu set by the designer with NPlot's default right-click
            // menu, which the Help message refers to.
            plotSurface.RightMenu = NPlot.Windows.PlotSurface2D.DefaultContextMenu;
            #endregion

        }


        #region Windows-generated Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only managed components held in the designer container are disposed here.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

        #region My Accessors

        /// <summary>
        /// Static accessors let code outside the form set the spectrum details and display flags
        /// before a PlotForm is created or redrawn.
        /// </summary>
        public static string SpectrumFileName
        {
            get { return m_SpectrumFileName; }
            set { m_SpectrumFileName = value; }
        }

        public static string SpectrumID
        {
            get { return m_SpectrumID; }
            set { m_SpectrumID = value; }
        }

        public static float Sensitivity
        {
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }

        public static bool INIplotRawData
        {
            get { return m_INIplotRawData; }
            set { m_INIplotRawData = value; }
        }

        public static bool INIplotSmoothedData
        {
            get { return m_INIplotSmoothedData; }
            set { m_INIplotSmoothedData = value; }
        }

        public static bool INIplotFittedPeaks
        {
            get { return m_INIplotFittedPeaks; }
            set { m_INIplotFittedPeaks = value; }
        }

        public static bool INIplotIdentifiedPeaks
        {
            get { return m_INIplotIdentifiedPeaks; }
            set { m_INIplotIdentifiedPeaks = value; }
        }

        public static bool INIplotConvolute
        {
            get { return m_INIplotConvolute; }
            set { m_INIplotConvolute = value; }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotForm));
            this.plotSurface = new NPlot.Windows.PlotSurface2D();
            this.MainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.Mnu_File = new System.Windows.Forms.MenuItem();
            this.Mnu_File_Print = new System.Windows.Forms.MenuItem();
            this.MenuItem2 = new System.Windows.Forms.MenuItem();
            this.Mnu_File_Exit = new System.Windows.Forms.MenuItem();
            this.Mnu_Options = new System.Windows.Forms.MenuItem();
            this.Mnu_Display = new System.Windows.Forms.MenuItem();
            this.menuItemData = new System.Windows.Forms.MenuItem();
            this.menuItemRawData = new System.Windows.Forms.MenuItem();
            this.menuItemSmoothedData = new System.Windows.Forms.MenuItem();
            this.menuItemFittedPeaks = new System.Windows.Forms.MenuItem();
            this.menuItemIdentifiedPeaks = new System.Windows.Forms.MenuItem();
            this.menuItemConvolute = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.Mnu_Grid = new System.Windows.Forms.MenuItem();
            this.Mnu_Grid_None = new System.Windows.Forms.MenuItem();
            this.Mnu_Grid_Coarse = new System.Windows.Forms.MenuItem();
            this.Mnu_Grid_Fine = new System.Windows.Forms.MenuItem();
            this.Mnu_Guidelines = new System.Windows.Forms.MenuItem();
            this.Mnu_Guide_Vertical = new System.Windows.Forms.MenuItem();
            this.Mnu_Guide_Horizontal = new System.Windows.Forms.MenuItem();
            this.MenuItem1 = new System.Windows.Forms.MenuItem();
            this.Mnu_Linear = new System.Windows.Forms.MenuItem();
            this.Mnu_Semi_Log = new System.Windows.Forms.MenuItem();
            this.Mnu_Bar1 = new System.Windows.Forms.MenuItem();
            this.Mnu_Colors = new System.Windows.Forms.MenuItem();
            this.Mnu_Drag = new System.Windows.Forms.MenuItem();
            this.Mnu_Drag_Zoom = new System.Windows.Forms.MenuItem();
            this.Mnu_Drag_Vert = new System.Windows.Forms.MenuItem();
            this.Mnu_Bar2 = new System.Windows.Forms.MenuItem();
            this.Mnu_Drag_Axis = new System.Windows.Forms.MenuItem();
            this.Mnu_Help = new System.Windows.Forms.MenuItem();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.PrintDocument = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.label5 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonVerticalAndHorizontal = new System.Windows.Forms.RadioButton();
            this.radioButtonRubberBand = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonFine = new System.Windows.Forms.RadioButton();
            this.radioButtonCoarse = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.radioButtonLinear = new System.Windows.Forms.RadioButton();
            this.radioButtonSemiLog = new System.Windows.Forms.RadioButton();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotSurface
            // 
            this.plotSurface.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plotSurface.AutoScaleAutoGeneratedAxes = false;
            this.plotSurface.AutoScaleTitle = false;
            this.plotSurface.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.plotSurface.DateTimeToolTip = false;
            this.plotSurface.Legend = null;
            this.plotSurface.LegendZOrder = -1;
            this.plotSurface.Location = new System.Drawing.Point(7, 31);
            this.plotSurface.Name = "plotSurface";
            this.plotSurface.RightMenu = null;
            this.plotSurface.ShowCoordinates = false;
            this.plotSurface.Size = new System.Drawing.Size(659, 396);
            this.plotSurface.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.plotSurface.TabIndex = 34;
            this.plotSurface.Title = "";
            this.plotSurface.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.plotSurface.XAxis1 = null;
            this.plotSurface.XAxis2 = null;
            this.plotSurface.YAxis1 = null;
            this.plotSurface.YAxis2 = null;
            // 
            // MainMenu1
            // 
            this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Mnu_File,
            this.Mnu_Options,
            this.Mnu_Help});
            // 
            // Mnu_File
            // 
            this.Mnu_File.Index = 0;
            this.Mnu_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Mnu_File_Print,
            this.MenuItem2,
            this.Mnu_File_Exit});
            this.Mnu_File.Text = "File";
            // 
            // Mnu_File_Print
            // 
            this.Mnu_File_Print.Enabled = false;
            this.Mnu_File_Print.Index = 0;
            this.Mnu_File_Print.Text = "Print";
            this.Mnu_File_Print.Click += new System.EventHandler(this.MnuFilePrint_Click);
            // 
            // MenuItem2
            // 
            this.MenuItem2.Index = 1;
            this.MenuItem2.Text = "-";
            // 
            // Mnu_File_Exit
            // 
            this.Mnu_File_Exit.Index = 2;
            this.Mnu_File_Exit.Text = "Exit";
            this.Mnu_File_Exit.Click += new System.EventHandler(this.MnuFileExit_Click);
            // 
            // Mnu_Options
            // 
            this.Mnu_Options.Index = 1;
            this.Mnu_Options.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Mnu_Display,
            this.Mnu_Drag});
            this.Mnu_Options.Text = "Options";
            // 
            // Mnu_Display
            // 
            this.Mnu_Display.Index = 0;
            this.Mnu_Display.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemData,
            this.menuItem9,
            this.Mnu_Grid,
            this.Mnu_Guidelines,
            this.MenuItem1,
            this.Mnu_Linear,
            this.Mnu_Semi_Log,
            this.Mnu_Bar1,
            this.Mnu_Colors});
            this.Mnu_Display.Text = "Display";
            // 
            // menuItemData
            // 
            this.menuItemData.Index = 0;
            this.menuItemData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRawData,
            this.menuItemSmoothedData,
            this.menuItemFittedPeaks,
            this.menuItemIdentifiedPeaks,
            this.menuItemConvolute});
            this.menuItemData.Text = "Data";
            // 
            // menuItemRawData
            // 
            this.menuItemRawData.Checked = true;
            this.menuItemRawData.Enabled = false;
            this.menuItemRawData.Index = 0;
            this.menuItemRawData.Text = "Raw Data";
            this.menuItemRawData.Click += new System.EventHandler(this.menuItemRawData_Click);
            // 
            // menuItemSmoothedData
            // 
            this.menuItemSmoothedData.Index = 1;
            this.menuItemSmoothedData.Text = "Smoothed Data";
            this.menuItemSmoothedData.Click += new System.EventHandler(this.menuItemSmoothedData_Click);
            // 
            // menuItemFittedPeaks
            // 
            this.menuItemFittedPeaks.Index = 2;
            this.menuItemFittedPeaks.Text = "Fitted Peaks";
            this.menuItemFittedPeaks.Click += new System.EventHandler(this.menuItemFittedPeaks_Click);
            // 
            // menuItemIdentifiedPeaks
            // 
            this.menuItemIdentifiedPeaks.Index = 3;
            this.menuItemIdentifiedPeaks.Text = "Identified Peaks";
            this.menuItemIdentifiedPeaks.Click += new System.EventHandler(this.menuItemIdentifiedPeaks_Click);
            // 
            // menuItemConvolute
            // 
            this.menuItemConvolute.Index = 4;
            this.menuItemConvolute.Text = "Convolute";
            this.menuItemConvolute.Click += new System.EventHandler(this.menuItemConvolute_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "-";
            // 
            // Mnu_Grid
            // 
            this.Mnu_Grid.Index = 2;
            this.Mnu_Grid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Mnu_Grid_None,
            this.Mnu_Grid_Coarse,
            this.Mnu_Grid_Fine});
            this.Mnu_Grid.Text = "Grid";
            // 
            // Mnu_Grid_None
            // 
            this.Mnu_Grid_None.Index = 0;
            this.Mnu_Grid_None.Text = "None";
            this.Mnu_Grid_None.Click += new System.EventHandler(this.MnuGridNone_Click);
            // 
            // Mnu_Grid_Coarse
            // 
            this.Mnu_Grid_Coarse.Checked = true;
            this.Mnu_Grid_Coarse.Index = 1;
            this.Mnu_Grid_Coarse.Text = "Coarse";
            this.Mnu_Grid_Coarse.Click += new System.EventHandler(this.MnuGridCoarse_Click);
            // 
            // Mnu_Grid_Fine
            // 
            this.Mnu_Grid_Fine.Index = 2;
            this.Mnu_Grid_Fine.Text = "Fine";
            this.Mnu_Grid_Fine.Click += new System.EventHandler(this.MnuGridFine_Click);
            // 
            // Mnu_Guidelines
            // 
            this.Mnu_Guidelines.Index = 3;
            this.Mnu_Guidelines.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Mnu_Guide_Vertical,
            this.Mnu_Guide_Horizontal});
            this.Mnu_Guidelines.Text = "Guidelines";
            // 
            // Mnu_Guide_Vertical
            // 
            this.Mnu_Guide_Vertical.Index = 0;
            this.Mnu_Guide_Vertical.Text = "Vertical";
            this.Mnu_Guide_Vertical.Click += new System.EventHandler(this.MnuGuideVertical_Click);
            // 
            // Mnu_Guide_Horizontal
            // 
            this.Mnu_Guide_Horizontal.Index = 1;
            this.Mnu_Guide_Horizontal.Text = "Horizontal";
            this.Mnu_Guide_Horizontal.Click += new System.EventHandler(this.MnuGuideHorizontal_Click);
            // 
            // MenuItem1
            // 
            this.MenuItem1.Index = 4;
            this.MenuItem1.Text = "-";
            // 
            // Mnu_Linear
            // 
            this.Mnu_Linear.Index = 5;
            this.Mnu_Linear.Text = "Linear";
            this.Mnu_Linear.Click += new System.EventHandler(this.MnuLinear_Click);
            // 
            // Mnu_Semi_Log
            // 
            this.Mnu_Semi_Log.Checked = true;
            this.Mnu_Semi_Log.Index = 6;
            this.Mnu_Semi_Log.Text = "Semi-Log";
            this.Mnu_Semi_Log.Click += new System.EventHandler(this.MnuSemiLog_Click);
            // 
            // Mnu_Bar1
            // 
            this.Mnu_Bar1.Index = 7;
            this.Mnu_Bar1.Text = "-";
            // 
            // Mnu_Colors
            // 
            this.Mnu_Colors.Enabled = false;
            this.Mnu_Colors.Index = 8;
            this.Mnu_Colors.Text = "Colors";
            // 
            // Mnu_Drag
            // 
            this.Mnu_Drag.Index = 1;
            this.Mnu_Drag.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Mnu_Drag_Zoom,
            this.Mnu_Drag_Vert,
            this.Mnu_Bar2,
            this.Mnu_Drag_Axis});
            this.Mnu_Drag.Text = "Drag";
            // 
            // Mnu_Drag_Zoom
            // 
            this.Mnu_Drag_Zoom.Checked = true;
            this.Mnu_Drag_Zoom.Index = 0;
            this.Mnu_Drag_Zoom.Text = "Rubber Band Zoom";
            this.Mnu_Drag_Zoom.Click += new System.EventHandler(this.MnuDragZoom_Click);
            // 
            // Mnu_Drag_Vert
            // 
            this.Mnu_Drag_Vert.Index = 1;
            this.Mnu_Drag_Vert.Text = "Vertical and Horizontal";
            this.Mnu_Drag_Vert.Click += new System.EventHandler(this.MnuDragVert_Click);
            // 
            // Mnu_Bar2
            // 
            this.Mnu_Bar2.Index = 2;
            this.Mnu_Bar2.Text = "-";
            // 
            // Mnu_Drag_Axis
            // 
            this.Mnu_Drag_Axis.Checked = true;
            this.Mnu_Drag_Axis.Index = 3;
            this.Mnu_Drag_Axis.Text = "Axis";
            this.Mnu_Drag_Axis.Click += new System.EventHandler(this.MnuDragAxis_Click);
            // 
            // Mnu_Help
            // 
            this.Mnu_Help.Index = 2;
            this.Mnu_Help.Text = "Help";
            this.Mnu_Help.Click += new System.EventHandler(this.MnuHelp_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(2, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "Drag:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.radioButtonVerticalAndHorizontal);
            this.panel3.Controls.Add(this.radioButtonRubberBand);
            this.panel3.Location = new System.Drawing.Point(377, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(289, 25);
            this.panel3.TabIndex = 33;
            // 
            // radioButtonVerticalAndHorizontal
            // 
            this.radioButtonVerticalAndHorizontal.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonVerticalAndHorizontal.AutoSize = true;
            this.radioButtonVerticalAndHorizontal.Location = new System.Drawing.Point(158, 2);
            this.radioButtonVerticalAndHorizontal.Name = "radioButtonVerticalAndHorizontal";
            this.radioButtonVerticalAndHorizontal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonVerticalAndHorizontal.Size = new System.Drawing.Size(123, 23);
            this.radioButtonVerticalAndHorizontal.TabIndex = 3;
            this.radioButtonVerticalAndHorizontal.Text = "Vertical and Horizontal";
            this.radioButtonVerticalAndHorizontal.UseVisualStyleBackColor = true;
            this.radioButtonVerticalAndHorizontal.CheckedChanged += new System.EventHandler(this.radioButtonVerticalAndHorizontal_CheckedChanged);
            // 
            // radioButtonRubberBand
            // 
            this.radioButtonRubberBand.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonRubberBand.AutoSize = true;
            this.radioButtonRubberBand.Checked = true;
            this.radioButtonRubberBand.Location = new System.Drawing.Point(42, 2);
            this.radioButtonRubberBand.Name = "radioButtonRubberBand";
            this.radioButtonRubberBand.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonRubberBand.Size = new System.Drawing.Size(110, 23);
            this.radioButtonRubberBand.TabIndex = 2;
            this.radioButtonRubberBand.TabStop = true;
            this.radioButtonRubberBand.Text = "Rubber Band Zoom";
            this.radioButtonRubberBand.UseVisualStyleBackColor = true;
            this.radioButtonRubberBand.CheckedChanged += new System.EventHandler(this.radioButtonRubberBand_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.radioButtonFine);
            this.panel2.Controls.Add(this.radioButtonCoarse);
            this.panel2.Controls.Add(this.radioButtonNone);
            this.panel2.Location = new System.Drawing.Point(181, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(189, 25);
            this.panel2.TabIndex = 32;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 15);
            this.label6.TabIndex = 10;
            this.label6.Text = "Grid:";
            // 
            // radioButtonFine
            // 
            this.radioButtonFine.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonFine.AutoSize = true;
            this.radioButtonFine.Location = new System.Drawing.Point(144, 2);
            this.radioButtonFine.Name = "radioButtonFine";
            this.radioButtonFine.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonFine.Size = new System.Drawing.Size(37, 23);
            this.radioButtonFine.TabIndex = 3;
            this.radioButtonFine.Text = "Fine";
            this.radioButtonFine.UseVisualStyleBackColor = true;
            this.radioButtonFine.CheckedChanged += new System.EventHandler(this.radioButtonFine_CheckedChanged);
            // 
            // radioButtonCoarse
            // 
            this.radioButtonCoarse.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonCoarse.AutoSize = true;
            this.radioButtonCoarse.Location = new System.Drawing.Point(88, 2);
            this.radioButtonCoarse.Name = "radioButtonCoarse";
            this.radioButtonCoarse.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonCoarse.Size = new System.Drawing.Size(50, 23);
            this.radioButtonCoarse.TabIndex = 2;
            this.radioButtonCoarse.Text = "Coarse";
            this.radioButtonCoarse.UseVisualStyleBackColor = true;
            this.radioButtonCoarse.CheckedChanged += new System.EventHandler(this.radioButtonCoarse_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Checked = true;
            this.radioButtonNone.Location = new System.Drawing.Point(39, 2);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(43, 23);
            this.radioButtonNone.TabIndex = 1;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "None";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.radioButtonLinear);
            this.panel1.Controls.Add(this.radioButtonSemiLog);
            this.panel1.Location = new System.Drawing.Point(7, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(168, 25);
            this.panel1.TabIndex = 31;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 15);
            this.label9.TabIndex = 10;
            this.label9.Text = "Scale:";
            // 
            // radioButtonLinear
            // 
            this.radioButtonLinear.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonLinear.AutoSize = true;
            this.radioButtonLinear.Location = new System.Drawing.Point(114, 2);
            this.radioButtonLinear.Name = "radioButtonLinear";
            this.radioButtonLinear.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonLinear.Size = new System.Drawing.Size(46, 23);
            this.radioButtonLinear.TabIndex = 2;
            this.radioButtonLinear.Text = "Linear";
            this.radioButtonLinear.UseVisualStyleBackColor = true;
            this.radioButtonLinear.CheckedChanged += new System.EventHandler(this.radioButtonLinear_CheckedChanged);
            // 
            // radioButtonSemiLog
            // 
            this.radioButtonSemiLog.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonSemiLog.AutoSize = true;
            this.radioButtonSemiLog.Checked = true;
            this.radioButtonSemiLog.Location = new System.Drawing.Point(47, 2);
            this.radioButtonSemiLog.Name = "radioButtonSemiLog";
            this.radioButtonSemiLog.Size = new System.Drawing.Size(61, 23);
            this.radioButtonSemiLog.TabIndex = 1;
            this.radioButtonSemiLog.TabStop = true;
            this.radioButtonSemiLog.Text = "Semi-Log";
            this.radioButtonSemiLog.UseVisualStyleBackColor = true;
            this.radioButtonSemiLog.CheckedChanged += new System.EventHandler(this.radioButtonSemiLog_CheckedChanged);
            // 
            // PlotForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(674, 433);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.plotSurface);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu1;
            this.Name = "PlotForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "NPlotter: ";
            this.Load += new System.EventHandler(this.PlotForm_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        #region My Methods
        /// <summary>
        /// Syncs the Data menu check marks with the static flags and then draws the first plot. Raw
        /// Data is not synced because the designer leaves it checked and disabled.
        /// </summary>
        private void PlotForm_Load(object sender, System.EventArgs e)
        {
            if (INIplotSmoothedData)
            {
                menuItemSmoothedData.Checked = true;
            }

            else
            {
                menuItemSmoothedData.Checked = false;
            }

            if (INIplotFittedPeaks)
            {
                menuItemFittedPeaks.Checked = true;
            }

            else
            {
                menuItemFittedPeaks.Checked = false;
            }

            if (INIplotIdentifiedPeaks)
            {
                menuItemIdentifiedPeaks.Checked = true;
            }
            else
            {
                menuItemIdentifiedPeaks.Checked = false;
            }

            if (INIplotConvolute)
            {
                menuItemConvolute.Checked = true;
            }
            else
            {
                menuItemConvolute.Checked = false;
            }

            // The first full draw happens only after the menu marks match the flags.
            MakePlot();
        }
        #endregion

        #region Original Code


        #region Mouse/Menu Events

        /// <summary>
        /// Shows the printer dialog for the shared PrintDocument. On OK, Print raises PrintPage,
        /// which PdPrintPage handles, and any printing error is shown as a message rather than
        /// thrown.
        /// </summary>
        private void MnuFilePrint_Click(object sender, System.EventArgs e)
        {
            PrintDialog PD = new PrintDialog();
            PD.Document = PrintDocument;

            if (PD.ShowDialog() == DialogResult.OK)
            {

                try
                {
                    PrintDocument.Print();
                }

                catch (Exception err)
                {

                    MessageBox.Show(err.Message, "Plot:Print-W- Problem printing.");

                }

            }

        }
		
		private void MnuHelp_Click(object sender, System.EventArgs e){
			MessageBox.Show("Right clicking the mouse on the graph will show additional options","NPlot Plotting Package");
		}
		
		private void MnuFileExit_Click(object sender, System.EventArgs e){
			Close();
		}
		
		/// <summary>
		/// CheckedChanged fires for both the button being cleared and the button being set, so the
		/// Checked test lets only the newly selected button act. A redraw is needed because AddAxis
		/// picks a log or linear Y axis from Mnu_Semi_Log.
		/// </summary>
		private void radioButtonSemiLog_CheckedChanged(object sender, System.EventArgs e){
			if ( radioButtonSemiLog.Checked ){
				Mnu_Linear.Checked = false;
				Mnu_Semi_Log.Checked = true;
				MakePlot();
			}
		}
		
		private void radioButtonLinear_CheckedChanged(object sender, System.EventArgs e){
			if ( radioButtonLinear.Checked ){
				Mnu_Linear.Checked = true;
				Mnu_Semi_Log.Checked = false;
				MakePlot();
			}
		}

        /// <summary>
        /// Removes whichever grid nGridType says is present and then records that no grid is shown.
        /// Unlike the scale buttons, it only refreshes and does not rebuild the plot.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonNone.Checked)
            {
                Mnu_Grid_None.Checked = true;
                Mnu_Grid_Coarse.Checked = false;
                Mnu_Grid_Fine.Checked = false;
                switch (nGridType)
                {
                    case 1:
                        plotSurface.Remove(myGrid_C, false);
                        break;
                    case 2:
                        plotSurface.Remove(myGrid_F, false);
                        break;
                }
                nGridType = 0;
                plotSurface.Refresh();
            }
        }

        private void radioButtonCoarse_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonCoarse.Checked)
            {
                Mnu_Grid_None.Checked = false;
                Mnu_Grid_Coarse.Checked = true;
                Mnu_Grid_Fine.Checked = false;
                // Removes a fine grid if one is present, and adds the coarse grid only when it is
                // not already shown. Selecting Coarse twice therefore never adds it twice.
                if (nGridType == 2) plotSurface.Remove(myGrid_F, false);
                if (nGridType != 1) plotSurface.Add(myGrid_C);
                nGridType = 1;
                plotSurface.Refresh();
            }
        }

        private void radioButtonFine_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonFine.Checked)
            {
                Mnu_Grid_None.Checked = false;
                Mnu_Grid_Coarse.Checked = false;
                Mnu_Grid_Fine.Checked = true;
                // Mirrors the coarse handler: any coarse grid is removed first, and the fine grid
                // is added only if it is not already present.
                if (nGridType == 1) plotSurface.Remove(myGrid_C, false);
                if (nGridType != 2) plotSurface.Add(myGrid_F);
                nGridType = 2;
                plotSurface.Refresh();
            }
        }

        /// <summary>
        /// Switches the drag mode to rubber-band zoom by adding that interaction and removing both
        /// drag interactions. The menu marks are kept in step so that AddInteractions restores the
        /// same mode on the next MakePlot.
        /// </summary>
        private void radioButtonRubberBand_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonRubberBand.Checked)
            {
                Mnu_Drag_Zoom.Checked = true;
                plotSurface.AddInteraction(rubberBandZoom);
                Mnu_Drag_Vert.Checked = false;
                plotSurface.RemoveInteraction(verticalDrag);
                plotSurface.RemoveInteraction(horizontalDrag);
                plotSurface.Refresh();
            }
        }

        /// <summary>
        /// Opposite of the rubber-band handler: both drag interactions are added and the zoom is
        /// removed, so the two modes never both act on the mouse.
        /// </summary>
        private void radioButtonVerticalAndHorizontal_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonVerticalAndHorizontal.Checked)
            {
                Mnu_Drag_Vert.Checked = true;
                plotSurface.AddInteraction(verticalDrag);
                plotSurface.AddInteraction(horizontalDrag);
                Mnu_Drag_Zoom.Checked = false;
                plotSurface.RemoveInteraction(rubberBandZoom);
                plotSurface.Refresh();
            }
        }


        #region Plot Changes

        /// <summary>
        /// Each Data menu item flips its own check mark and its static flag together, then rebuilds
        /// the whole plot so the layer is added or left out.
        /// </summary>
        private void menuItemRawData_Click(object sender, System.EventArgs e)
        {
                if (!menuItemRawData.Checked)
                {
                    menuItemRawData.Checked = true;
                    INIplotRawData = true;
                }
                else
                {
                    menuItemRawData.Checked = false;
                    INIplotRawData = false;
                }
            MakePlot();
        }

        private void menuItemSmoothedData_Click(object sender, System.EventArgs e)
        {

                if (!menuItemSmoothedData.Checked)
                {
                    menuItemSmoothedData.Checked = true;
                    INIplotSmoothedData = true;
                }
                else
                {
                    menuItemSmoothedData.Checked = false;
                    INIplotSmoothedData = false;
                }
            MakePlot();
        }

        private void menuItemFittedPeaks_Click(object sender, System.EventArgs e)
        {

                if (!menuItemFittedPeaks.Checked)
                {
                    menuItemFittedPeaks.Checked = true;
                    INIplotFittedPeaks = true;
                }
                else
                {
                    menuItemFittedPeaks.Checked = false;
                    INIplotFittedPeaks = false;
                }
            MakePlot();
        }

        private void menuItemIdentifiedPeaks_Click(object sender, System.EventArgs e)
        {

                if (!menuItemIdentifiedPeaks.Checked)
                {
                    menuItemIdentifiedPeaks.Checked = true;
                    INIplotIdentifiedPeaks = true;
                }
                else
                {
                    menuItemIdentifiedPeaks.Checked = false;
                    INIplotIdentifiedPeaks = false;
                }

            MakePlot();
        }

        private void menuItemConvolute_Click(object sender, System.EventArgs e)
        {

                if (!menuItemConvolute.Checked)
                {
                    menuItemConvolute.Checked = true;
                    INIplotConvolute = true;
                }
                else
                {
                    menuItemConvolute.Checked = false;
                    INIplotConvolute = false;
                }
            MakePlot();
        }

        #endregion


        /// <summary>
        /// Menu items only set the radio button. Its CheckedChanged handler does the work, so the
        /// menu and the toolbar share one code path. Checking a button that is already checked
        /// raises no event.
        /// </summary>
        private void MnuDragZoom_Click(object sender, System.EventArgs e)
        {
            radioButtonRubberBand.Checked = true;
        }


		private void MnuDragVert_Click(object sender, System.EventArgs e){
			radioButtonVerticalAndHorizontal.Checked = true;
		}
		
		/// <summary>
		/// Axis drag is an independent toggle kept outside the radio groups. Its check mark is what
		/// AddInteractions reads on each rebuild.
		/// </summary>
		private void MnuDragAxis_Click(object sender, System.EventArgs e){
			if (!Mnu_Drag_Axis.Checked){
				Mnu_Drag_Axis.Checked = true;
				plotSurface.AddInteraction( axisDrag );
			}else{
				Mnu_Drag_Axis.Checked = false;
				plotSurface.RemoveInteraction( axisDrag );
			}
			plotSurface.Refresh();
		}

        private void MnuGridNone_Click(object sender, System.EventArgs e)
        {
            radioButtonNone.Checked = true;
        }
		private void MnuGridCoarse_Click(object sender, System.EventArgs e){
		    radioButtonCoarse.Checked = true;
		}
		
		private void MnuGridFine_Click(object sender, System.EventArgs e){
            radioButtonFine.Checked = true;
		}

		/// <summary>
		/// The guideline toggles add or remove their interaction directly. The check mark persists
		/// so that MakePlot restores the guideline after clearing the surface.
		/// </summary>
		private void MnuGuideVertical_Click(object sender, System.EventArgs e){
			if (!Mnu_Guide_Vertical.Checked){
				Mnu_Guide_Vertical.Checked = true;
				plotSurface.AddInteraction( verticalGuide );
			}else{
				Mnu_Guide_Vertical.Checked = false;
				plotSurface.RemoveInteraction( verticalGuide );
			}
			plotSurface.Refresh();
		}
		
		private void MnuGuideHorizontal_Click(object sender, System.EventArgs e){
			if (!Mnu_Guide_Horizontal.Checked){
				Mnu_Guide_Horizontal.Checked = true;
				plotSurface.AddInteraction( horizontalGuide );
			}else{
				Mnu_Guide_Horizontal.Checked = false;
				plotSurface.RemoveInteraction( horizontalGuide );
			}
			plotSurface.Refresh();
		}
		
		private void MnuSemiLog_Click(object sender, System.EventArgs e){
		    radioButtonSemiLog.Checked = true;
		}
		
		private void MnuLinear_Click(object sender, System.EventArgs e){
            radioButtonLinear.Checked = true;
		}
		
        #endregion

        #region Make Plot
        /// <summary>
        /// Rebuilds the plot from scratch: clear the surface, add each selected layer, then the
        /// axes, the legend and the interactions. AddAxis builds each axis from the one the surface
        /// already holds, so it comes after the layers.
        /// </summary>
        private void MakePlot()
        {
            plotSurface.Clear();
            if (INIplotRawData) AddRawSpectrum();
            if (INIplotSmoothedData) AddSmoothedSpectrum();
            // The continuum is tied to the smoothed-data flag, so the two layers appear and
            // disappear together.
            if (INIplotSmoothedData) AddContinuum();
            if (INIplotFittedPeaks) AddFittedPeaks();
            if (INIplotIdentifiedPeaks) AddIdentifiedPeaks();
            // The sensitivity line and the convolute share the convolute flag, and both are drawn
            // against the right Y axis.
            if (INIplotConvolute) AddSensitivity();
            if (INIplotConvolute) AddConvolute();
            AddAxis();
            AddLegend();
            AddInteractions();
            plotSurface.Refresh();
        }
        #endregion

        #region Add Raw Spectrum (was Normal)
        /// <summary>
        /// Allocates every per-channel array, fills channel numbers, energies, raw counts and the
        /// constant lines, and computes the channel and count ranges. It then adds the raw spectrum
        /// on the bottom and left axes and a flat line against energy on the top axis. Finally it
        /// sets the window text and the plot title.
        /// </summary>
        private void AddRawSpectrum()
		{

			// Printing becomes available only after a spectrum has been added.
			Mnu_File_Print.Enabled = true;
			this.Text = "NPlotter => " + SpectrumFileName.Substring(SpectrumFileName.LastIndexOf('\\')+1);

			// Calibration and channel count come from the Zagauss spectrum parameters. Energy is a
			// quadratic in the channel number, computed in the loop below.
			int nChan = Zagauss.Spec_Param.nChan;
			double fEZero = Zagauss.Spec_Param.EZero;
			double fEGain = Zagauss.Spec_Param.EGain;
			double fEQuad = Zagauss.Spec_Param.EQuad;

            fX = new double[nChan];
            fE = new double[nChan];
            fY = new double[nChan];
            fSG_Y = new double[nChan];
            fR = new double[nChan];
            fC0 = new double[nChan];
            fC1 = new double[nChan];
            fC2 = new double[nChan];
            fF = new double[nChan];
            fS = new double[nChan];
            // Xmin stays at 1 while Xmax ends at nChan - 1. Ymin starts at 666 and Ymax at 0, so
            // the first counts seen replace them.
            Xmin = 1;
            Xmax = 1;
            Ymin = 666;
            Ymax = 0;
            for (int i = 0; i < nChan; i++)
            {
                fX[i] = i;
                // Quadratic energy calibration. For example, EZero 0.5, EGain 2 and EQuad 0.001
                // give, at channel 100, 0.5 + 200 + 10 = 210.5.
                fE[i] = fEZero + fEGain * i + fEQuad * i * i;
                fS[i] = Sensitivity;
                fY[i] = Zagauss.specData[i];
                // Counts at or below 0.1 are raised to 0.1 before the range is taken, so every
                // plotted count is positive, which the logarithmic Y axis requires.
                if (fY[i] <= 0.1) fY[i] = 0.1f;
                Xmax = i;
                // Channel 0 is left out of the count range. With counts 5, 3 and 900 in channels 0
                // to 2, Ymin becomes 3 and Ymax 900.
                if (i > 0 && fY[i] < Ymin) Ymin = fY[i];
                if (i > 0 && fY[i] > Ymax) Ymax = fY[i];

                // Fills the line at 0.1 that is plotted against energy on the top axis.
                fC2[i] = 0.1f;
            }

            try
            {


                lpSpectrum = new LinePlot();
                lpSpectrum.OrdinateData = fY;
                lpSpectrum.AbscissaData = fX;
                lpSpectrum.Label = "Raw Spectrum";
                lpSpectrum.Pen = new Pen(Color.Pink, 2.0f);
                plotSurface.Add(lpSpectrum, PlotSurface2D.XAxisPosition.Bottom,
                    PlotSurface2D.YAxisPosition.Left);

                // This line uses energies as abscissa on the top axis, so the energy axis gets
                // data to attach to. It is kept out of the legend.
                NPlot.LinePlot lpZeroLine = new LinePlot();
                lpZeroLine.OrdinateData = fC2;
                lpZeroLine.AbscissaData = fE;
                lpZeroLine.ShowInLegend = false;
                lpZeroLine.Pen = new Pen(Color.Black, 2.0f);
                plotSurface.Add(lpZeroLine, PlotSurface2D.XAxisPosition.Top,
                    PlotSurface2D.YAxisPosition.Left);

            }

            catch (Exception err)
            {

                MessageBox.Show(err.Message, "Plot:OpenSpectrum-W- Bad Data???:",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            // The title uses the file name after the last directory separator. For data\run7.spe
            // that is run7.spe. When there is no separator, LastIndexOf gives -1 and the whole
            // name is used.
            int nLastSlash = SpectrumFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            this.Text = "NPlotter: " + SpectrumFileName.Substring(nLastSlash + 1);
            // The sample ID becomes the title unless it is empty or equals the placeholder text,
            // in which case the file name is used.
            if (SpectrumID.Length == 0 || SpectrumID == "No Sample ID Available")
                plotSurface.Title = SpectrumFileName.Substring(nLastSlash + 1);
            else
                plotSurface.Title = SpectrumID;

        } // AddRawSpectrum
        #endregion

        #region Add Smoothed Spectrum
        /// <summary>
        /// Copies Zagauss.smoothedData into fSG_Y, which AddRawSpectrum has sized to nChan, and
        /// applies the same 0.1 floor and the same skipping of index 0 when taking the range. An
        /// exception in the copy is reported in a message box, and the line plot is still added
        /// with whatever was filled.
        /// </summary>
        private void AddSmoothedSpectrum()
        {
		    
            try{



				SG_Cmin = 666;
				SG_Cmax = 0;
				for (int i = 0; i < Zagauss.smoothedData.Count; i++){
                    fSG_Y[i] = Zagauss.smoothedData[i];
					if (fSG_Y[i] <= 0.1) fSG_Y[i] = 0.1f;
					if (i > 0 && fSG_Y[i] < SG_Cmin) SG_Cmin = fSG_Y[i];
					if (i > 0 && fSG_Y[i] > SG_Cmax) SG_Cmax = fSG_Y[i];
				}

            }

            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Plot:AddSmoothedSpectrum-W- The file could not be read:",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            LinePlot lpSmoothedSpectrum = new LinePlot();
            lpSmoothedSpectrum.OrdinateData = fSG_Y;
            lpSmoothedSpectrum.AbscissaData = fX;
            lpSmoothedSpectrum.Label = "Smoothed Counts";
            lpSmoothedSpectrum.Pen = new Pen(Color.Red, 2.0f);
            plotSurface.Add(lpSmoothedSpectrum, PlotSurface2D.XAxisPosition.Bottom,
                PlotSurface2D.YAxisPosition.Left);
        } // AddSmoothedSpectrum
        #endregion

        #region Add Continuum

       
		/// <summary>
		/// Copies the continuum into fR with the 0.1 floor and adds it as a green line on the
		/// bottom and left axes. Errors while copying are shown as a warning, and the plot is still
		/// added.
		/// </summary>
		private void AddContinuum(){
			try{

				
				for (int i = 0; i < Zagauss.continuumData.Count ; i++){
                    fR[i] = Zagauss.continuumData[i];
				    if (fR[i] <= 0.1) fR[i] = 0.1f;
					if (i > 0 && fR[i] < Rmin) Rmin = fR[i];
					if (i > 0 && fR[i] > Rmax) Rmax = fR[i];
				}
			}

			catch(Exception err){
				MessageBox.Show(err.Message, "Plot:AddContinuum-W- The file could not be read:",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

            LinePlot lpBackground = new LinePlot();
            lpBackground.OrdinateData = fR;
            lpBackground.AbscissaData = fX;
            lpBackground.Label = "Smoothed Continuum";
            lpBackground.Pen = new Pen(Color.Green, 2.0f);
            plotSurface.Add(lpBackground, PlotSurface2D.XAxisPosition.Bottom,
                PlotSurface2D.YAxisPosition.Left);
		}
        #endregion

        #region Add Fitted Peaks
        /// <summary>
        /// Splits the fitted-peak data into runs of consecutive channels whose value is above 0.1
        /// and adds each run as its own line plot. Gaps are therefore not drawn as a line along the
        /// floor. For example, values 0, 0.5, 2, 0, 0, 3 give two plots: channels 1 to 2 and
        /// channel 5.
        /// </summary>
        private void AddFittedPeaks()
        {
			
            int nPlotCount = 0;
			List <float> fpx = new List<float>();
			List <float> fpy = new List<float>();


            try
            {

				Fmin = 666;
				Fmax = 0;
				bool doit = false;
                //Read in the fitted data
                for (int i = 0; i < Zagauss.fittedPeaksData.Count; i++){
					if (Zagauss.fittedPeaksData[i] > 0.1){
						fpx = new List<float>();
						fpy = new List<float>();
						// Walks to the end of the current run. When it stops, i points at the
						// first value at or below 0.1 or at Count, and the outer loop's increment
						// moves past that value.
						for ( ; i < Zagauss.fittedPeaksData.Count && Zagauss.fittedPeaksData[i] > 0.1 ; ){
							fpx.Add((float)i);
							fpy.Add((float)System.Math.Max(Zagauss.fittedPeaksData[i],0.1));
							i++;
						}
						doit = true;
					}
				    if (doit && fpx.Count > 0){
                        LinePlot lpFittedPeaks = new LinePlot();
                        lpFittedPeaks.OrdinateData = fpy;
                        lpFittedPeaks.AbscissaData = fpx;
						lpFittedPeaks.Label = "Fitted Peaks";
						// Only the first run carries the legend entry, so the legend lists "Fitted
						// Peaks" once.
						if (nPlotCount>0) lpFittedPeaks.ShowInLegend = false;
                        lpFittedPeaks.Pen = new Pen(Color.LightBlue, 2.0f);
                        plotSurface.Add(lpFittedPeaks, PlotSurface2D.XAxisPosition.Bottom,
                            PlotSurface2D.YAxisPosition.Left);
                        nPlotCount++;
						doit = false;
					}
				}
			}

			catch(Exception err){

				MessageBox.Show(err.Message, "Plot:OpenFittedPeaks-W- The file could not be read:",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

			}

		} // Add fitted peaks
        #endregion

        #region Add Identified Peaks
        /// <summary>
        /// For each identified peak with ndxch of at least 1, takes the smoothed counts between the
        /// peak's start and end channels and adds them as a blue line. Peak arrays are indexed from
        /// 1 to nPeaks.
        /// </summary>
        private void AddIdentifiedPeaks(){
			LinePlot lpIdentifiedPeaks;
			List <float> fpx;
			List <float> fpy;
			// The energy calibration is copied into an ST_DATA record because EnergyToChannel
			// takes its calibration from that structure.
			MCAIOx.ST_DATA st_data = new MCAIOx.ST_DATA();

			st_data.fEZero = Zagauss.Spec_Param.EZero;
			st_data.fEGain = Zagauss.Spec_Param.EGain;
			st_data.fEQuad = Zagauss.Spec_Param.EQuad;
			int nPlotNo = 0;
			for (int i = 1 ; i <= Ancalc.Peaks.nPeaks ; i++){
				if (Ancalc.Peaks.ndxch[i] >= 1){
					fpx = new List<float>();
					fpy = new List<float>();
					double fPos = Ancalc.Peaks.Pos[i];
					// The peak's start and end energies are converted to channels and clamped to
					// the range 1 to nChan - 1.
					int nStart = (int)System.Math.Max(MCAIOx.Utils.EnergyToChannel(st_data,Ancalc.Peaks.pks[i]),1);
					int nEnd = (int)System.Math.Min(MCAIOx.Utils.EnergyToChannel(st_data,Ancalc.Peaks.pke[i]),Zagauss.Spec_Param.nChan - 1);
					for (int j = nStart ; j <= nEnd ; j++){
						fpx.Add((float)j);
                        // Smoothed counts are floored at 0.1 to stay positive on a log axis, as in
                        // the other layers.
                        fpy.Add((float)System.Math.Max(Zagauss.smoothedData[j], 0.1));
                    }
					lpIdentifiedPeaks = new LinePlot();
					lpIdentifiedPeaks.OrdinateData = fpy;
					lpIdentifiedPeaks.AbscissaData = fpx;
					lpIdentifiedPeaks.Label = "Identified Peaks";
					// As with the fitted peaks, only the first identified peak appears in the
					// legend.
					if (nPlotNo>0) lpIdentifiedPeaks.ShowInLegend = false;
					lpIdentifiedPeaks.Pen = new Pen(Color.Blue, 2.0f);
					plotSurface.Add(lpIdentifiedPeaks, PlotSurface2D.XAxisPosition.Bottom, 
						PlotSurface2D.YAxisPosition.Left);
					nPlotNo++;
				}
			}
		}
        #endregion

        #region Add Sensitivity
        /// <summary>
        /// Plots the constant sensitivity value against energy using the top and right axes, so it
        /// shares the right axis with the convolute.
        /// </summary>
        private void AddSensitivity()
        {
            LinePlot lpSensitivity = new LinePlot();
            lpSensitivity.OrdinateData = fS;
            lpSensitivity.AbscissaData = fE;
            lpSensitivity.Label = "Sensitivity";
            lpSensitivity.Pen = new Pen(Color.Black, 2.0f);
            plotSurface.Add(lpSensitivity, PlotSurface2D.XAxisPosition.Top,
                PlotSurface2D.YAxisPosition.Right);
        }
        #endregion

        #region Add Convolute
		/// <summary>
		/// Copies the convolute into fC0 without a floor, because it is drawn on a linear right
		/// axis. Cmin and Cmax, which AddAxis uses as the right axis range, only consider indices
		/// above 20. For example, a large value at index 5 is plotted but does not widen the axis.
		/// </summary>
		private void AddConvolute(){
			
            try{



                Cmin = 666; Cmax = 0;
                for (int i = 0; i < Zagauss.convoluteData.Count; i++)
                {
                    fC0[i] = Zagauss.convoluteData[i];
                    if (i > 20 && fC0[i] > Cmax) Cmax = fC0[i];
                    if (i > 20 && fC0[i] < Cmin) Cmin = fC0[i];
                }
			}
			
			catch(Exception err){
						
				MessageBox.Show(err.Message, "Plot:AddConvolute-W- The file could not be read:",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				
			}

			LinePlot lpConvolute = new LinePlot();
            lpConvolute.OrdinateData = fC0;
            lpConvolute.AbscissaData = fX;
            lpConvolute.Label = "Convolute";
            lpConvolute.Pen = new Pen(Color.Purple, 1.0f);
            plotSurface.Add(lpConvolute, PlotSurface2D.XAxisPosition.Bottom,
                PlotSurface2D.YAxisPosition.Right);
		}
        #endregion

        #region Add Axis
        /// <summary>
        /// Builds the four axes from the ranges collected by the Add methods. The bottom axis shows
        /// channels from Xmin to Xmax and the top axis shows energy from the first to the last
        /// entry of fE. The left axis is logarithmic or linear according to Mnu_Semi_Log. Any
        /// exception is reported as a warning.
        /// </summary>
        private void AddAxis(){
			try{

				LinearAxis xAxis1 = new LinearAxis(plotSurface.XAxis1);
				xAxis1.WorldMin = Xmin;
				xAxis1.WorldMax = Xmax;
				xAxis1.AxisColor = Color.Black;
                xAxis1.LabelColor = Color.Black;
                xAxis1.TickTextColor = Color.Black;
				xAxis1.AutoScaleTicks = true;
				xAxis1.Label = "Channel";
				plotSurface.XAxis1 = xAxis1;

				LinearAxis xAxis2 = new LinearAxis(plotSurface.XAxis2);
				xAxis2.WorldMin = fE[0];
				// GetUpperBound(0) is the last index of fE, so the energy axis ends at the energy
				// of channel nChan - 1.
				xAxis2.WorldMax = fE[fE.GetUpperBound(0)];
				xAxis2.AxisColor = Color.Black;
                xAxis2.LabelColor = Color.Black;
                xAxis2.TickTextColor = Color.Black;
				xAxis2.AutoScaleTicks = true;
				xAxis2.Label = "Energy (keV)";
				plotSurface.XAxis2 = xAxis2;

				if ( Mnu_Semi_Log.Checked ){
					LogAxis yAxis1 = new LogAxis(plotSurface.YAxis1);
					yAxis1.WorldMin = Ymin;
					yAxis1.WorldMax = Ymax;
					yAxis1.AxisColor = Color.Black;
                    yAxis1.LabelColor = Color.Black;
                    yAxis1.TickTextColor = Color.Black;
					yAxis1.AutoScaleTicks = true;
					yAxis1.Label = "Counts";
					plotSurface.YAxis1 = yAxis1;
				}else{
					LinearAxis yAxis1 = new LinearAxis(plotSurface.YAxis1);
					yAxis1.WorldMin = Ymin;
					yAxis1.WorldMax = Ymax;
					yAxis1.AxisColor = Color.Black;
                    yAxis1.LabelColor = Color.Black;
                    yAxis1.TickTextColor = Color.Black;
					yAxis1.AutoScaleTicks = true;
					yAxis1.Label = "Counts";
					plotSurface.YAxis1 = yAxis1;
				}

				// The purple right axis is replaced only when the convolute layer is selected, and
				// its range comes from the Cmin and Cmax computed in AddConvolute.
				if(INIplotConvolute){
					LinearAxis yAxis2 = new LinearAxis(plotSurface.YAxis2);
					yAxis2.WorldMin = Cmin;
					yAxis2.WorldMax = Cmax;
					yAxis2.AxisColor = Color.Purple;
                    yAxis2.LabelColor = Color.Purple;
                    yAxis2.TickTextColor = Color.Purple;
					yAxis2.AutoScaleTicks = true;
					yAxis2.Label = "Convolute";
					plotSurface.YAxis2 = yAxis2;
				}
			}
			catch(Exception err){
			
				MessageBox.Show(err.Message, "Plot:add_Axis-W- Bad Data???:",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				
			}
		}
        #endregion

        #region Add Legend
        /// <summary>
        /// Attaches a legend outside the top-right corner, offset 15 down and 20 left. LegendZOrder
        /// 1 replaces the designer's -1.
        /// </summary>
        private void AddLegend()
        {
			
            try{

				
				Legend legend = new Legend();
				legend.AttachTo(PlotSurface2D.XAxisPosition.Top,PlotSurface2D.YAxisPosition.Right );
				legend.VerticalEdgePlacement = Legend.Placement.Outside;
				legend.HorizontalEdgePlacement = Legend.Placement.Outside;
                legend.YOffset = 15;
                legend.XOffset = -20;
				plotSurface.Legend = legend;
				plotSurface.LegendZOrder = 1;
			}

			catch(Exception err){
			
				MessageBox.Show(err.Message, "Plot:add_Legend-W- Bad Data:",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

			}
		}
        #endregion

        #region Add Interactions
        /// <summary>
        /// Restores the interactions and grid from the menu check marks after MakePlot has cleared
        /// the surface. Fresh grid objects are created each time, and nGridType is set to match
        /// whichever one is added.
        /// </summary>
        private void AddInteractions(){
			
            try{


				if (Mnu_Guide_Horizontal.Checked) plotSurface.AddInteraction( horizontalGuide );
				if (Mnu_Guide_Vertical.Checked)   plotSurface.AddInteraction( verticalGuide );
				// Exactly one drag mode is restored: rubber-band zoom when its mark is set,
				// otherwise both vertical and horizontal drag.
				if (Mnu_Drag_Zoom.Checked){
					plotSurface.AddInteraction( rubberBandZoom );
				}else{
					plotSurface.AddInteraction( horizontalDrag );
					plotSurface.AddInteraction( verticalDrag );
				}
				if (Mnu_Drag_Axis.Checked){
					plotSurface.AddInteraction( axisDrag );
				}
				myGrid_C = new NPlot.Grid();
				myGrid_C.HorizontalGridType = NPlot.Grid.GridType.Coarse;
				myGrid_C.VerticalGridType = NPlot.Grid.GridType.Coarse;
				myGrid_F = new NPlot.Grid();
				myGrid_F.HorizontalGridType = NPlot.Grid.GridType.Fine;
				myGrid_F.VerticalGridType = NPlot.Grid.GridType.Fine;
				if (Mnu_Grid_Coarse.Checked) {
					plotSurface.Add(myGrid_C);
					nGridType = 1;
				} else if (Mnu_Grid_Fine.Checked) {
					plotSurface.Add(myGrid_F);
					nGridType = 2;
				}

			}

			catch(Exception err){
			
				MessageBox.Show(err.Message, "Plot:add_Interactions-W- Bad Data???:",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				
			}
		}
        #endregion

		/// <summary>
		/// Draws the plot into the page's margin rectangle and reports that there is no further
		/// page, so a print job is always one page.
		/// </summary>
		private void PdPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			plotSurface.Draw(ev.Graphics,ev.MarginBounds);
			ev.HasMorePages = false;
		}

         #endregion
    } // End PlotForm Class

}
