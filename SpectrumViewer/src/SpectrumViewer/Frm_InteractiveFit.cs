using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace SpectrumViewer
{
	/// <summary>
	/// Summary description for frmInteractiveFit.
	/// </summary>
	public class frm_InteractiveFit : System.Windows.Forms.Form
	{
		// START code to provide support for designer...
		private const int MAXPEAKS = 12;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label5;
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
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.MenuItem Mnu_File;
		private System.Windows.Forms.MenuItem Mnu_File_Print;
		private System.Windows.Forms.MenuItem MenuItem2;
		private System.Windows.Forms.MenuItem Mnu_File_Exit;
		private System.Windows.Forms.MenuItem Mnu_Help;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBoxPolynomialQuad;
		private System.Windows.Forms.TextBox textBoxPolynomialSlope;
		private System.Windows.Forms.TextBox textBoxPolynomialZero;
		private System.Windows.Forms.CheckBox checkBoxPolynomialQuad;
		private System.Windows.Forms.CheckBox checkBoxPolynomialSlope;
		private System.Windows.Forms.CheckBox checkBoxPolynomialZero;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBoxFWc;
		private System.Windows.Forms.TextBox textBoxYo;
		private System.Windows.Forms.TextBox textBoxXo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label labelArea;
		private System.Windows.Forms.Label labelFWHM;
		private System.Windows.Forms.Label labelEnergy;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label labelPeakNumber;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.DomainUpDown peakCountUpDown;
		private System.Windows.Forms.CheckBox checkBoxFWc;
		private System.Windows.Forms.CheckBox checkBoxYo;
		private System.Windows.Forms.CheckBox checkBoxXo;
		private System.Windows.Forms.Button buttonFit;
		private System.Windows.Forms.Label label17;
		private NPlot.Windows.PlotSurface2D residuals;
		private System.Windows.Forms.Label labelChiSq;
		private System.Windows.Forms.GroupBox groupBox6;
	    private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Panel panel4;
		private GroupBox groupBox5;
		private MenuItem menuItemPageSetup;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private Button buttonSaveData;
		private CheckBox checkBoxFitContinuum;
		private Button buttonReturn;
		private int nChannels;
		private double[] roiContinuum;
		private double continuumZero;
		private double continuumSlope;
		private double continuumQuad;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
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
            this.plotSurface = new NPlot.Windows.PlotSurface2D();
            this.MainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.Mnu_File = new System.Windows.Forms.MenuItem();
            this.menuItemPageSetup = new System.Windows.Forms.MenuItem();
            this.Mnu_File_Print = new System.Windows.Forms.MenuItem();
            this.MenuItem2 = new System.Windows.Forms.MenuItem();
            this.Mnu_File_Exit = new System.Windows.Forms.MenuItem();
            this.Mnu_Help = new System.Windows.Forms.MenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxFitContinuum = new System.Windows.Forms.CheckBox();
            this.textBoxPolynomialQuad = new System.Windows.Forms.TextBox();
            this.textBoxPolynomialSlope = new System.Windows.Forms.TextBox();
            this.textBoxPolynomialZero = new System.Windows.Forms.TextBox();
            this.checkBoxPolynomialQuad = new System.Windows.Forms.CheckBox();
            this.checkBoxPolynomialSlope = new System.Windows.Forms.CheckBox();
            this.checkBoxPolynomialZero = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxFWc = new System.Windows.Forms.CheckBox();
            this.checkBoxYo = new System.Windows.Forms.CheckBox();
            this.checkBoxXo = new System.Windows.Forms.CheckBox();
            this.textBoxFWc = new System.Windows.Forms.TextBox();
            this.textBoxYo = new System.Windows.Forms.TextBox();
            this.textBoxXo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelArea = new System.Windows.Forms.Label();
            this.labelFWHM = new System.Windows.Forms.Label();
            this.labelEnergy = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelPeakNumber = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.peakCountUpDown = new System.Windows.Forms.DomainUpDown();
            this.buttonFit = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.residuals = new NPlot.Windows.PlotSurface2D();
            this.labelChiSq = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.buttonSaveData = new System.Windows.Forms.Button();
            this.buttonReturn = new System.Windows.Forms.Button();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.radioButtonVerticalAndHorizontal);
            this.panel3.Controls.Add(this.radioButtonRubberBand);
            this.panel3.Location = new System.Drawing.Point(382, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(289, 25);
            this.panel3.TabIndex = 37;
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
            this.panel2.Location = new System.Drawing.Point(186, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(189, 25);
            this.panel2.TabIndex = 36;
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
            this.radioButtonCoarse.Checked = true;
            this.radioButtonCoarse.Location = new System.Drawing.Point(88, 2);
            this.radioButtonCoarse.Name = "radioButtonCoarse";
            this.radioButtonCoarse.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonCoarse.Size = new System.Drawing.Size(50, 23);
            this.radioButtonCoarse.TabIndex = 2;
            this.radioButtonCoarse.TabStop = true;
            this.radioButtonCoarse.Text = "Coarse";
            this.radioButtonCoarse.UseVisualStyleBackColor = true;
            this.radioButtonCoarse.CheckedChanged += new System.EventHandler(this.radioButtonCoarse_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Location = new System.Drawing.Point(39, 2);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(43, 23);
            this.radioButtonNone.TabIndex = 1;
            this.radioButtonNone.Text = "None";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.radioButtonLinear);
            this.panel1.Controls.Add(this.radioButtonSemiLog);
            this.panel1.Location = new System.Drawing.Point(12, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(168, 25);
            this.panel1.TabIndex = 35;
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
            this.plotSurface.Location = new System.Drawing.Point(247, 31);
            this.plotSurface.Name = "plotSurface";
            this.plotSurface.RightMenu = null;
            this.plotSurface.ShowCoordinates = true;
            this.plotSurface.Size = new System.Drawing.Size(543, 344);
            this.plotSurface.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.plotSurface.TabIndex = 38;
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
            this.Mnu_Help});
            // 
            // Mnu_File
            // 
            this.Mnu_File.Index = 0;
            this.Mnu_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPageSetup,
            this.Mnu_File_Print,
            this.MenuItem2,
            this.Mnu_File_Exit});
            this.Mnu_File.Text = "File";
            // 
            // menuItemPageSetup
            // 
            this.menuItemPageSetup.Index = 0;
            this.menuItemPageSetup.Text = "Page Setup...";
            this.menuItemPageSetup.Visible = false;
            this.menuItemPageSetup.Click += new System.EventHandler(this.menuItemPageSetup_Click);
            // 
            // Mnu_File_Print
            // 
            this.Mnu_File_Print.Index = 1;
            this.Mnu_File_Print.Text = "Print...";
            this.Mnu_File_Print.Visible = false;
            this.Mnu_File_Print.Click += new System.EventHandler(this.Mnu_File_Print_Click);
            // 
            // MenuItem2
            // 
            this.MenuItem2.Index = 2;
            this.MenuItem2.Text = "-";
            this.MenuItem2.Visible = false;
            // 
            // Mnu_File_Exit
            // 
            this.Mnu_File_Exit.Index = 3;
            this.Mnu_File_Exit.Text = "Exit";
            this.Mnu_File_Exit.Click += new System.EventHandler(this.Mnu_File_Exit_Click);
            // 
            // Mnu_Help
            // 
            this.Mnu_Help.Index = 1;
            this.Mnu_Help.Text = "Help";
            this.Mnu_Help.Click += new System.EventHandler(this.Mnu_Help_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxFitContinuum);
            this.groupBox1.Controls.Add(this.textBoxPolynomialQuad);
            this.groupBox1.Controls.Add(this.textBoxPolynomialSlope);
            this.groupBox1.Controls.Add(this.textBoxPolynomialZero);
            this.groupBox1.Controls.Add(this.checkBoxPolynomialQuad);
            this.groupBox1.Controls.Add(this.checkBoxPolynomialSlope);
            this.groupBox1.Controls.Add(this.checkBoxPolynomialZero);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(17, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 128);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Polynomial Continuum ";
            // 
            // checkBoxFitContinuum
            // 
            this.checkBoxFitContinuum.AutoSize = true;
            this.checkBoxFitContinuum.Location = new System.Drawing.Point(10, 22);
            this.checkBoxFitContinuum.Name = "checkBoxFitContinuum";
            this.checkBoxFitContinuum.Size = new System.Drawing.Size(93, 17);
            this.checkBoxFitContinuum.TabIndex = 9;
            this.checkBoxFitContinuum.Text = "Fit Continuum ";
            this.checkBoxFitContinuum.UseVisualStyleBackColor = true;
            // 
            // textBoxPolynomialQuad
            // 
            this.textBoxPolynomialQuad.Location = new System.Drawing.Point(45, 97);
            this.textBoxPolynomialQuad.Name = "textBoxPolynomialQuad";
            this.textBoxPolynomialQuad.Size = new System.Drawing.Size(65, 20);
            this.textBoxPolynomialQuad.TabIndex = 8;
            this.textBoxPolynomialQuad.TextChanged += new System.EventHandler(this.textBoxPolynomialQuad_TextChanged);
            this.textBoxPolynomialQuad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Number_KeyPress);
            // 
            // textBoxPolynomialSlope
            // 
            this.textBoxPolynomialSlope.Location = new System.Drawing.Point(44, 74);
            this.textBoxPolynomialSlope.Name = "textBoxPolynomialSlope";
            this.textBoxPolynomialSlope.Size = new System.Drawing.Size(65, 20);
            this.textBoxPolynomialSlope.TabIndex = 7;
            this.textBoxPolynomialSlope.TextChanged += new System.EventHandler(this.textBoxPolynomialSlope_TextChanged);
            this.textBoxPolynomialSlope.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Number_KeyPress);
            // 
            // textBoxPolynomialZero
            // 
            this.textBoxPolynomialZero.Location = new System.Drawing.Point(45, 48);
            this.textBoxPolynomialZero.Name = "textBoxPolynomialZero";
            this.textBoxPolynomialZero.Size = new System.Drawing.Size(65, 20);
            this.textBoxPolynomialZero.TabIndex = 6;
            this.textBoxPolynomialZero.TextChanged += new System.EventHandler(this.textBoxPolynomialZero_TextChanged);
            this.textBoxPolynomialZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Number_KeyPress);
            // 
            // checkBoxPolynomialQuad
            // 
            this.checkBoxPolynomialQuad.AutoSize = true;
            this.checkBoxPolynomialQuad.Location = new System.Drawing.Point(116, 101);
            this.checkBoxPolynomialQuad.Name = "checkBoxPolynomialQuad";
            this.checkBoxPolynomialQuad.Size = new System.Drawing.Size(39, 17);
            this.checkBoxPolynomialQuad.TabIndex = 5;
            this.checkBoxPolynomialQuad.Text = "Fix";
            this.checkBoxPolynomialQuad.UseVisualStyleBackColor = true;
            // 
            // checkBoxPolynomialSlope
            // 
            this.checkBoxPolynomialSlope.AutoSize = true;
            this.checkBoxPolynomialSlope.Location = new System.Drawing.Point(115, 77);
            this.checkBoxPolynomialSlope.Name = "checkBoxPolynomialSlope";
            this.checkBoxPolynomialSlope.Size = new System.Drawing.Size(39, 17);
            this.checkBoxPolynomialSlope.TabIndex = 4;
            this.checkBoxPolynomialSlope.Text = "Fix";
            this.checkBoxPolynomialSlope.UseVisualStyleBackColor = true;
            // 
            // checkBoxPolynomialZero
            // 
            this.checkBoxPolynomialZero.AutoSize = true;
            this.checkBoxPolynomialZero.Location = new System.Drawing.Point(116, 51);
            this.checkBoxPolynomialZero.Name = "checkBoxPolynomialZero";
            this.checkBoxPolynomialZero.Size = new System.Drawing.Size(39, 17);
            this.checkBoxPolynomialZero.TabIndex = 3;
            this.checkBoxPolynomialZero.Text = "Fix";
            this.checkBoxPolynomialZero.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Quad";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Slope";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zero";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxFWc);
            this.groupBox2.Controls.Add(this.checkBoxYo);
            this.groupBox2.Controls.Add(this.checkBoxXo);
            this.groupBox2.Controls.Add(this.textBoxFWc);
            this.groupBox2.Controls.Add(this.textBoxYo);
            this.groupBox2.Controls.Add(this.textBoxXo);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(11, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(161, 103);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Peak Parameters  ";
            // 
            // checkBoxFWc
            // 
            this.checkBoxFWc.AutoSize = true;
            this.checkBoxFWc.Location = new System.Drawing.Point(115, 80);
            this.checkBoxFWc.Name = "checkBoxFWc";
            this.checkBoxFWc.Size = new System.Drawing.Size(39, 17);
            this.checkBoxFWc.TabIndex = 11;
            this.checkBoxFWc.Text = "Fix";
            this.checkBoxFWc.UseVisualStyleBackColor = true;
            this.checkBoxFWc.CheckedChanged += new System.EventHandler(this.checkBoxFWc_CheckedChanged);
            // 
            // checkBoxYo
            // 
            this.checkBoxYo.AutoSize = true;
            this.checkBoxYo.Location = new System.Drawing.Point(114, 56);
            this.checkBoxYo.Name = "checkBoxYo";
            this.checkBoxYo.Size = new System.Drawing.Size(39, 17);
            this.checkBoxYo.TabIndex = 10;
            this.checkBoxYo.Text = "Fix";
            this.checkBoxYo.UseVisualStyleBackColor = true;
            this.checkBoxYo.CheckedChanged += new System.EventHandler(this.checkBoxYo_CheckedChanged);
            // 
            // checkBoxXo
            // 
            this.checkBoxXo.AutoSize = true;
            this.checkBoxXo.Location = new System.Drawing.Point(115, 30);
            this.checkBoxXo.Name = "checkBoxXo";
            this.checkBoxXo.Size = new System.Drawing.Size(39, 17);
            this.checkBoxXo.TabIndex = 9;
            this.checkBoxXo.Text = "Fix";
            this.checkBoxXo.UseVisualStyleBackColor = true;
            this.checkBoxXo.CheckedChanged += new System.EventHandler(this.checkBoxXo_CheckedChanged);
            // 
            // textBoxFWc
            // 
            this.textBoxFWc.Location = new System.Drawing.Point(45, 76);
            this.textBoxFWc.Name = "textBoxFWc";
            this.textBoxFWc.Size = new System.Drawing.Size(65, 20);
            this.textBoxFWc.TabIndex = 8;
            this.textBoxFWc.TextChanged += new System.EventHandler(this.textBoxFWc_TextChanged);
            this.textBoxFWc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Number_KeyPress);
            // 
            // textBoxYo
            // 
            this.textBoxYo.Location = new System.Drawing.Point(44, 53);
            this.textBoxYo.Name = "textBoxYo";
            this.textBoxYo.Size = new System.Drawing.Size(65, 20);
            this.textBoxYo.TabIndex = 7;
            this.textBoxYo.TextChanged += new System.EventHandler(this.textBoxYo_TextChanged);
            this.textBoxYo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Number_KeyPress);
            // 
            // textBoxXo
            // 
            this.textBoxXo.Location = new System.Drawing.Point(44, 27);
            this.textBoxXo.Name = "textBoxXo";
            this.textBoxXo.Size = new System.Drawing.Size(65, 20);
            this.textBoxXo.TabIndex = 6;
            this.textBoxXo.TextChanged += new System.EventHandler(this.textBoxXo_TextChanged);
            this.textBoxXo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Number_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "FWc";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Yo";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Xo";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelArea);
            this.groupBox3.Controls.Add(this.labelFWHM);
            this.groupBox3.Controls.Add(this.labelEnergy);
            this.groupBox3.Location = new System.Drawing.Point(22, 163);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(191, 108);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Fitted Results  ";
            // 
            // labelArea
            // 
            this.labelArea.AutoSize = true;
            this.labelArea.Location = new System.Drawing.Point(6, 80);
            this.labelArea.Name = "labelArea";
            this.labelArea.Size = new System.Drawing.Size(29, 13);
            this.labelArea.TabIndex = 2;
            this.labelArea.Text = "Area";
            // 
            // labelFWHM
            // 
            this.labelFWHM.AutoSize = true;
            this.labelFWHM.Location = new System.Drawing.Point(6, 56);
            this.labelFWHM.Name = "labelFWHM";
            this.labelFWHM.Size = new System.Drawing.Size(41, 13);
            this.labelFWHM.TabIndex = 1;
            this.labelFWHM.Text = "FWHM";
            // 
            // labelEnergy
            // 
            this.labelEnergy.AutoSize = true;
            this.labelEnergy.Location = new System.Drawing.Point(6, 30);
            this.labelEnergy.Name = "labelEnergy";
            this.labelEnergy.Size = new System.Drawing.Size(40, 13);
            this.labelEnergy.TabIndex = 0;
            this.labelEnergy.Text = "Energy";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.peakCountUpDown);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Location = new System.Drawing.Point(8, 190);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(233, 281);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Gaussian Peaks";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.buttonDown);
            this.groupBox6.Controls.Add(this.buttonUp);
            this.groupBox6.Controls.Add(this.panel4);
            this.groupBox6.Location = new System.Drawing.Point(177, 48);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(48, 103);
            this.groupBox6.TabIndex = 49;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Peak ";
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(12, 68);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(25, 25);
            this.buttonDown.TabIndex = 5;
            this.buttonDown.Text = "v";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUp.Location = new System.Drawing.Point(12, 19);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(25, 25);
            this.buttonUp.TabIndex = 4;
            this.buttonUp.Text = "^";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.labelPeakNumber);
            this.panel4.Location = new System.Drawing.Point(13, 44);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(23, 24);
            this.panel4.TabIndex = 3;
            // 
            // labelPeakNumber
            // 
            this.labelPeakNumber.AutoSize = true;
            this.labelPeakNumber.Location = new System.Drawing.Point(5, 5);
            this.labelPeakNumber.Name = "labelPeakNumber";
            this.labelPeakNumber.Size = new System.Drawing.Size(13, 13);
            this.labelPeakNumber.TabIndex = 45;
            this.labelPeakNumber.Text = "1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(17, 23);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(37, 13);
            this.label15.TabIndex = 44;
            this.label15.Text = "Peaks";
            // 
            // peakCountUpDown
            // 
            this.peakCountUpDown.Items.Add("12");
            this.peakCountUpDown.Items.Add("11");
            this.peakCountUpDown.Items.Add("10");
            this.peakCountUpDown.Items.Add("9");
            this.peakCountUpDown.Items.Add("8");
            this.peakCountUpDown.Items.Add("7");
            this.peakCountUpDown.Items.Add("6");
            this.peakCountUpDown.Items.Add("5");
            this.peakCountUpDown.Items.Add("4");
            this.peakCountUpDown.Items.Add("3");
            this.peakCountUpDown.Items.Add("2");
            this.peakCountUpDown.Items.Add("1");
            this.peakCountUpDown.Location = new System.Drawing.Point(58, 21);
            this.peakCountUpDown.Name = "peakCountUpDown";
            this.peakCountUpDown.Size = new System.Drawing.Size(50, 20);
            this.peakCountUpDown.TabIndex = 42;
            this.peakCountUpDown.Text = "domainUpDown1";
            this.peakCountUpDown.SelectedItemChanged += new System.EventHandler(this.peakCountUpDown_SelectedItemChanged);
            // 
            // buttonFit
            // 
            this.buttonFit.Location = new System.Drawing.Point(8, 18);
            this.buttonFit.Name = "buttonFit";
            this.buttonFit.Size = new System.Drawing.Size(40, 25);
            this.buttonFit.TabIndex = 43;
            this.buttonFit.Text = "Fit";
            this.buttonFit.UseVisualStyleBackColor = true;
            this.buttonFit.Click += new System.EventHandler(this.buttonFit_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 54);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 13);
            this.label17.TabIndex = 45;
            this.label17.Text = "ChiSq";
            // 
            // residuals
            // 
            this.residuals.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.residuals.AutoScaleAutoGeneratedAxes = false;
            this.residuals.AutoScaleTitle = false;
            this.residuals.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.residuals.DateTimeToolTip = false;
            this.residuals.Legend = null;
            this.residuals.LegendZOrder = -1;
            this.residuals.Location = new System.Drawing.Point(247, 367);
            this.residuals.Name = "residuals";
            this.residuals.RightMenu = null;
            this.residuals.ShowCoordinates = true;
            this.residuals.Size = new System.Drawing.Size(543, 118);
            this.residuals.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.residuals.TabIndex = 46;
            this.residuals.Title = "";
            this.residuals.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.residuals.XAxis1 = null;
            this.residuals.XAxis2 = null;
            this.residuals.YAxis1 = null;
            this.residuals.YAxis2 = null;
            // 
            // labelChiSq
            // 
            this.labelChiSq.AutoSize = true;
            this.labelChiSq.Location = new System.Drawing.Point(8, 77);
            this.labelChiSq.Name = "labelChiSq";
            this.labelChiSq.Size = new System.Drawing.Size(22, 13);
            this.labelChiSq.TabIndex = 47;
            this.labelChiSq.Text = "   0";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonFit);
            this.groupBox5.Controls.Add(this.labelChiSq);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Location = new System.Drawing.Point(183, 43);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(57, 103);
            this.groupBox5.TabIndex = 48;
            this.groupBox5.TabStop = false;
            // 
            // buttonSaveData
            // 
            this.buttonSaveData.Location = new System.Drawing.Point(50, 485);
            this.buttonSaveData.Name = "buttonSaveData";
            this.buttonSaveData.Size = new System.Drawing.Size(147, 23);
            this.buttonSaveData.TabIndex = 49;
            this.buttonSaveData.Text = "Save / Add Peak(s)";
            this.buttonSaveData.UseVisualStyleBackColor = true;
            this.buttonSaveData.Click += new System.EventHandler(this.buttonSaveData_Click);
            // 
            // buttonReturn
            // 
            this.buttonReturn.Location = new System.Drawing.Point(707, 485);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(75, 23);
            this.buttonReturn.TabIndex = 50;
            this.buttonReturn.Text = "Return";
            this.buttonReturn.UseVisualStyleBackColor = true;
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            // 
            // frm_InteractiveFit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 518);
            this.Controls.Add(this.buttonReturn);
            this.Controls.Add(this.buttonSaveData);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.residuals);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.plotSurface);
            this.Menu = this.MainMenu1;
            this.MinimizeBox = false;
            this.Name = "frm_InteractiveFit";
            this.Text = "Interactive Fit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_InteractiveFit_FormClosing);
            this.Load += new System.EventHandler(this.frm_InteractiveFit_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

		}
		// END code to provide support for designer...

		// ==============================================

		bool DEBUG_PRINT = false;     // Debug test for background/ftc method

		List<Peak> roiPeaks = null;
		bool fitToData = false;
		bool fitSaved = false;
		int nPeaks = 1;
		int nBkgChannels = 0;

		double[] Xo   = new double[MAXPEAKS];
		double[] Yo   = new double[MAXPEAKS];
		double[] FWc  = new double[MAXPEAKS];

		bool[] XoFixed = new bool[MAXPEAKS];
		bool[] YoFixed = new bool[MAXPEAKS];
		bool[] FWcFixed = new bool[MAXPEAKS];

		double[] Energy = new double[MAXPEAKS];
		double[] EnergyUnc = new double[MAXPEAKS];

		double[] FWHM = new double[MAXPEAKS];

		double[] Area    = new double[MAXPEAKS];
		double[] AreaUnc = new double[MAXPEAKS];
		double[] NetArea = new double[MAXPEAKS];

		int nGridType = 0;

		double[] dummy;
		double[] plotEnergy;
		double countsMin, countsMax;
		double[] continuum;
		double continuumMin, continuumMax;
		double[] gaussian;

		private NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection rubberBandZoom = new NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection();
		private NPlot.Windows.PlotSurface2D.Interactions.HorizontalDrag horizontalDrag = new NPlot.Windows.PlotSurface2D.Interactions.HorizontalDrag();
		private NPlot.Windows.PlotSurface2D.Interactions.VerticalDrag verticalDrag = new NPlot.Windows.PlotSurface2D.Interactions.VerticalDrag();
		private NPlot.Windows.PlotSurface2D.Interactions.AxisDrag axisDrag = new NPlot.Windows.PlotSurface2D.Interactions.AxisDrag(true);
		private NPlot.Windows.PlotSurface2D.Interactions.VerticalGuideline verticalGuide = new NPlot.Windows.PlotSurface2D.Interactions.VerticalGuideline();
		private NPlot.Windows.PlotSurface2D.Interactions.HorizontalGuideline horizontalGuide = new NPlot.Windows.PlotSurface2D.Interactions.HorizontalGuideline();
		private NPlot.Grid myGrid_C;
		private NPlot.Grid myGrid_F;

		// ==============================================

        public frm_InteractiveFit()
        {
            InitializeComponent();

			printDocument1 = new System.Drawing.Printing.PrintDocument();
			printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);

			// Set defaults consistent with the main form's plot surface...
            plotSurface.BackColor = BackColor;
            plotSurface.RightMenu = new NPlot.Windows.PlotSurface2D.PlotContextMenu();      // Print, Options

			residuals.BackColor = BackColor;
			residuals.RightMenu = new NPlot.Windows.PlotSurface2D.PlotContextMenu();      // Print, Options

            NPlot.Windows.PlotSurface2D.PlotContextMenu myContextMenu = new NPlot.Windows.PlotSurface2D.PlotContextMenu();
            if (Frm_SpectrumViewer.EvaluationVersion)
            {
                // In the evaluation version the context menu is cut to its first two items, and
                // that menu is shared by both plots.
                myContextMenu.MenuItems.RemoveRange(2, 5);
                myContextMenu.SetMenuItems(myContextMenu.MenuItems);    // this "sets" the reduced menu

                plotSurface.RightMenu = myContextMenu;
                residuals.RightMenu   = myContextMenu;
            }

		}    // end_constructor=public_frm_InteractiveFit()...

		// ==============================================

		private void frm_InteractiveFit_Load(object sender, System.EventArgs e)
		{
            nChannels  = frm_PeakInformation.roiChannels.Length;

            int lowEnd  = (int)frm_PeakInformation.roiChannels[0];
            int highEnd = (int)frm_PeakInformation.roiChannels[nChannels-1];
            nBkgChannels = 0;
            roiContinuum = new double[nChannels];

            double backgroundCounts = 0, totalROICounts = 0;
            int n;
            double[] area = new double[nChannels];                              // area under linear-continuum, which is not used yet

            Frm_SpectrumViewer.drawStepContinuum(lowEnd,highEnd, out nBkgChannels,roiContinuum,area);   // reestimate the continuum

            nChannels = frm_PeakInformation.roiCounts.Length;
            for (n=0;n<nBkgChannels;n++)
            {
                backgroundCounts += frm_PeakInformation.roiCounts[n];
                totalROICounts   += frm_PeakInformation.roiCounts[nChannels-1-n];
            }

            // The starting continuum comes from the first and last nBkgChannels of the ROI. Zero
            // is the mean of the low end, and slope is (high mean - low mean) / nChannels. For
            // means 10 and 30 over 100 channels, the slope is 0.2. If nBkgChannels is zero, this
            // divides by zero.
            continuumZero  = backgroundCounts/nBkgChannels;
            continuumSlope = ((totalROICounts/nBkgChannels) - (backgroundCounts/nBkgChannels)) / nChannels;
            continuumQuad  = 0.0;

            textBoxPolynomialZero.Text  = continuumZero.ToString("0.0");
            textBoxPolynomialSlope.Text = continuumSlope.ToString("0.00");
            textBoxPolynomialQuad.Text  = continuumQuad.ToString("0.00E0");

            //
			// Initialize peak data
			//
			int n_peak = 0;
			for (n=0; n<frm_PeakInformation.peaks.Count; n++)
			{
				Peak peak = frm_PeakInformation.peaks[n];
                // Only peaks strictly inside the ROI are loaded. Peaks on the end channels are
                // excluded. At most MAXPEAKS peaks fit in the arrays, so further ones are left out.
                if (peak.channel > (int) lowEnd  &&  peak.channel < (int) highEnd  &&  n_peak < MAXPEAKS)   // if (peak is within the roi)
                {
                    FWc[n_peak]    = peak.FWch;
					// The width and centre computed just above are overwritten by the stored fit
					// vector A. FWc becomes |A[2]|*2.3548, the sigma converted to a FWHM.
					FWc[n_peak]    = Math.Abs(peak.A[2] * 2.3548); // use plumber bob processing results

                    Xo[n_peak]    = peak.channel;
					Xo[n_peak]    = peak.A[1];                    // use plumber bob processing results

                    Yo[n_peak]    = peak.gaussianArea / (FWc[n_peak] * 1.0645f);
					Yo[n_peak]    = peak.A[0];

					Energy[n_peak] = peak.energy;

					// The width is converted to keV with the linear gain only. The quad term is
					// ignored.
					FWHM[n_peak]  = peak.FWch * Frm_SpectrumViewer.primaryData.fEGain;

					Area[n_peak]      = peak.gaussianArea;
					AreaUnc[n_peak]   = peak.gaussianUncertainty;

                    n_peak++;
				}
			}
            // The domain list runs from "12" down to "1", so index MAXPEAKS-n selects the item
            // "n". When no peak falls inside the ROI, one peak is selected.
            peakCountUpDown.SelectedIndex = (MAXPEAKS-Math.Max(n_peak, 1));

			// fill boxes...
			textBoxXo.Text = Xo[0].ToString("0.0");
			textBoxYo.Text = Yo[0].ToString("0.0");
			textBoxFWc.Text = FWc[0].ToString("0.0");
			updateDisplay(-1);

			makePlot();

		}    // end_method=frm_InteractiveFit_Load(object,sender,event_EventArgs)

		// ==============================================

		private void frm_InteractiveFit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{

			// Tag tells the caller how the window closed. "Close Parent" is set only after a fit
			// that was saved. An unsaved fit asks the user first, and answering No cancels the
			// close.
			if (fitToData && fitSaved)		// close parent
			{
				this.Tag = "Close Parent";
			}
			else if (fitToData && !fitSaved)
			{
				System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show("Exit without saving?", "Unsaved Fit Results", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
				if (answer == DialogResult.Yes)
				{
					e.Cancel = false;
					this.Tag = "";
				}
				else
				{
					e.Cancel = true;
				}
			}
			else			// everything is OK...close window
			{
				this.Tag = "";
			}
		}    // end_method=frm_InteractiveFit_FormClosing(object,sender,FormClosingEventArgs_e)

		// ==============================================

		private void txt_Number_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string egal = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			// Keystrokes are limited to characters that can appear in a number, including the
			// current culture's decimal separator and exponent notation. Pasted text is not
			// filtered, so the TextChanged handlers use TryParse.
			if (!InputBox.VetKeyStroke("0123456789"+egal+" eE+-", e.KeyChar))
				e.Handled=true;
		}    // end_method=txt_Number_KeyPress(object,sender,KeyPressEventArgs_e)

		// ==============================================

		private void peakCountUpDown_SelectedItemChanged(object sender, System.EventArgs e)
		{
			// Adjust displayed peak number...
			int peakNr = (int) Int32.Parse(labelPeakNumber.Text);
			nPeaks = (int) Int32.Parse(peakCountUpDown.Text);

			// When the peak count drops below the peak being shown, the display moves to the last
			// remaining peak.
			if (peakNr > nPeaks)
			{
				labelPeakNumber.Text = nPeaks.ToString("0");
				updateDisplay(nPeaks);
			}

		}    // end_method=peakCountUpDown_SelectedItemChanged(object,sender,event_EventArgs)

		// ==============================================

		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			int peakNr = int.Parse(labelPeakNumber.Text);
			if (peakNr < nPeaks)
			{
				peakNr++;
				labelPeakNumber.Text = peakNr.ToString("0");
				updateDisplay(-1);
			}
		}    // end_method=buttonUp_Click(object,sender,event_EventArgs)

		// ==============================================

		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			int peakNr = int.Parse(labelPeakNumber.Text);
			if (peakNr > 1)
			{
				peakNr--;
				labelPeakNumber.Text = peakNr.ToString("0");
				updateDisplay(-1);
			}
		}    // end_method=buttonDown_Click(object,sender,event_EventArgs)

		// ==============================================

		void updateDisplay(int arg)
		{
			// Every per-peak handler reads the index from labelPeakNumber, which holds a 1-based
			// number. Changing a box or checkbox edits only the peak currently shown.
			int peakNr = (int) Int32.Parse(labelPeakNumber.Text);
            int n      = peakNr - 1;

			textBoxXo.Text  = Xo[n].ToString("0.0");
			textBoxYo.Text  = Yo[n].ToString("0.0");
			textBoxFWc.Text = FWc[n].ToString("0.0");

			// Setting Checked raises the CheckedChanged handlers, which write the same value back
			// to the arrays for this peak.
			checkBoxXo.Checked  = XoFixed[n];
			checkBoxYo.Checked  = YoFixed[n];
			checkBoxFWc.Checked = FWcFixed[n];

			labelEnergy.Text = "Energy  " + Energy[n].ToString("0.00") + "  keV";
			labelFWHM.Text   = "FWHM    " + FWHM[n].ToString("0.00") + "  keV";
			labelArea.Text   = "Area    " + Area[n].ToString("0") + "  +/-  " + AreaUnc[n].ToString("0.0%");
		}    // end_method=updateDisplay(int)

        // ==============================================

        private void buttonFit_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // ==========================================================================
            // Integrate counts, chi squared, estimate precison
            // ==========================================================================

            int n = 0;
            int nFitted = 0;
            double chisq = 0.0;
            if (checkBoxFitContinuum.Checked)
            {
                // Parameter layout for the "QuadGx" model: indices 0-2 are zero, slope and quad,
                // then three entries per peak (height, offset centre, sigma). ia[i] false means
                // parameter i is held at its input value.
                int nTerms = 3+3*nPeaks;    // three continuum terms ("zero","slope","quad")

                bool[] ia = new bool[nTerms];
                double[] parms = new double[nTerms];
                double[] sig = new double[nChannels];
                double[,] covar = new double[nTerms,nTerms];
                double[,] alpha = new double[nTerms,nTerms];

                parms[0] = continuumZero;  ia[0] = !checkBoxPolynomialZero.Checked;
                parms[1] = continuumSlope; ia[1] = !checkBoxPolynomialSlope.Checked;
                parms[2] = continuumQuad;  ia[2] = !checkBoxPolynomialQuad.Checked;

                for (n=0;n<nPeaks;n++)
                {
                    int gauss = 3 + n*3;
                    parms[gauss]   = Yo[n];                         ia[gauss]   = !YoFixed[n];              // Height...
                    // The fit works in channel offsets from the first ROI channel, so Xo is
                    // shifted by roiChannels[0] before the fit and shifted back afterwards. FWc is
                    // stored as a FWHM and converted to sigma with the factor 2.3548.
                    parms[gauss+1] = Xo[n]-frm_PeakInformation.roiChannels[0]; ia[gauss+1] = !XoFixed[n];      // Xo...
                    parms[gauss+2] = FWc[n]/2.3548;                 ia[gauss+2] = !FWcFixed[n];             // Width...
                }

                // instrumental sigma in channels...can find nothing more accurate than weighted by the square root of channel counts, or 1
                double[] X = new double[nChannels];
                for (n=0;n<nChannels;n++)
                {
                    X[n] = frm_PeakInformation.roiChannels[n]-frm_PeakInformation.roiChannels[0];
                    // Each channel is weighted by the square root of its counts. Empty channels
                    // get a sigma of 1 so that no weight is zero.
                    sig[n] = (frm_PeakInformation.roiCounts[n] > 0) ? Math.Sqrt(frm_PeakInformation.roiCounts[n]) : 1.0;
                }

                string chi = MrqMin.mrqmin(X,frm_PeakInformation.roiCounts,sig,"QuadGx", parms,ia, covar,alpha, out chisq);

                continuumZero  = parms[0];
                continuumSlope = parms[1];
                continuumQuad  = parms[2];
                for (n=0;n<nPeaks;n++)
                {
                    int gauss = 3 + n*3;
                    Yo[n]  = parms[gauss];
                    Xo[n]  = parms[gauss+1] + frm_PeakInformation.roiChannels[0];
                    FWc[n] = Math.Abs(parms[gauss+2]*2.3548);       // FWHM = 2.3548 * sigma

                    //--------
                    Energy[n]    = Frm_SpectrumViewer.currentEnergy((float) Xo[n]);
                    FWHM[n]      = FWc[n] * Frm_SpectrumViewer.primaryData.fEGain;
                    // 1.0645 is sqrt(2*pi)/2.3548, so FWHM * height * 1.0645 equals sqrt(2*pi) *
                    // height * sigma. For FWc 4.0 and Yo 100 the area is about 425.8.
                    Area[n]      = FWc[n] * Yo[n] * 1.0645f;
                    // Propagated error of the Gaussian area. Area = sqrt(2*pi) * height * sigma,
                    // and 2.5066846 is sqrt(2*pi). The variance is sigma^2*var(h) + h^2*var(sigma)
                    // + 2*h*sigma*cov(h,sigma), so covar must keep the same parameter order as
                    // parms.
                    double deriv = 2.5066846 * Math.Sqrt( Math.Pow(parms[gauss+2],2.0)*covar[gauss,gauss] + Math.Pow(parms[gauss],2.0)*covar[gauss+2,gauss+2] + 2.0*covar[gauss,gauss+2]*parms[gauss]*parms[gauss+2] );
                    double area  = Area[n];
                    // uncertainty is the larger of the fractional uncertainty from the fit or the Poisson driven fractional uncertainty...
                    deriv /= area;
                    // The Poisson fractional error of an area A is sqrt(A)/A. For A = 400 that is
                    // 20/400 = 5%. The reported uncertainty is the larger of this and the fit
                    // error, capped at 100%. A zero area makes both ratios divide by zero.
                    double FU1   = Math.Sqrt(area) / area;
                    deriv = Math.Max(deriv, FU1);
                    AreaUnc[n]   = Math.Min(deriv, 1.0);
                }

                // fill boxes...with info
                textBoxPolynomialZero.Text  = continuumZero.ToString("0.0");
                textBoxPolynomialSlope.Text = continuumSlope.ToString("0.00");
                textBoxPolynomialQuad.Text  = continuumQuad.ToString("0.00E0");

                int peakNr = (int) Int32.Parse(labelPeakNumber.Text) - 1;
                textBoxYo.Text  = Yo[peakNr].ToString("0.0");
                textBoxXo.Text  = Xo[peakNr].ToString("0.0");
                textBoxFWc.Text = FWc[peakNr].ToString("0.0");

                labelEnergy.Text = "Energy  " + Energy[peakNr].ToString("0.00") + "  keV";
                labelFWHM.Text   = "FWHM    " + FWHM[peakNr].ToString("0.00") + "  keV";
                labelArea.Text   = "Area    " + Area[peakNr].ToString("0") + "  +/-  " + AreaUnc[peakNr].ToString("0.0%");

                for (n=0;n<nTerms;n++) if (ia[n]) nFitted++;      // count the fitted parameters...

            }    // end_if(fit_to_baseline...)

            else
            {
                int nTerms = 3*nPeaks;    // three terms per peak ("height","center","width")

                bool[] ia = new bool[nTerms];
                double[] parms = new double[nTerms];
                double[] sig = new double[nChannels];
                double[,] covar = new double[nTerms,nTerms];
                double[,] alpha = new double[nTerms,nTerms];

                for (n=0;n<nPeaks;n++)
                {
                    int gauss = n*3;
                    parms[gauss]   = Yo[n];
                    parms[gauss+1] = Xo[n]-frm_PeakInformation.roiChannels[0];
                    parms[gauss+2] = FWc[n]/2.3548;
                    ia[gauss]   = !YoFixed[n];
                    ia[gauss+1] = !XoFixed[n];
                    ia[gauss+2] = !FWcFixed[n];
                }

                // instrumental sigma in channels...can find nothing more accurate than weighted by the square root of channel counts, or 1
                double[] X   = new double[nChannels];
                double[] net = new double[nChannels];
                for (n=0;n<nChannels;n++)
                {
                    X[n] = frm_PeakInformation.roiChannels[n]-frm_PeakInformation.roiChannels[0];
                    // Without the fitted continuum, the step continuum from Load is subtracted
                    // first, and only the Gaussians ("Gx") are fitted to the net counts.
                    net[n] = frm_PeakInformation.roiCounts[n] - roiContinuum[n];
                    sig[n] = (frm_PeakInformation.roiCounts[n] > 0) ? Math.Sqrt(frm_PeakInformation.roiCounts[n]) : 1.0;
                }

                string chi = MrqMin.mrqmin(X,net,sig,"Gx", parms,ia, covar,alpha, out chisq);

                for (n=0;n<nPeaks;n++)
                {
                    int gauss = n*3;
                    Yo[n]  = parms[gauss];
                    Xo[n]  = parms[gauss+1] + frm_PeakInformation.roiChannels[0];
                    FWc[n] = Math.Abs(parms[gauss+2]*2.3548);       // FWHM = 2.3548 * sigma

                    //--------
                    Energy[n]    = Frm_SpectrumViewer.currentEnergy((float) Xo[n]);
                    FWHM[n]      = FWc[n] * Frm_SpectrumViewer.primaryData.fEGain;
                    Area[n]      = FWc[n] * Yo[n] * 1.0645f;
                    // Same area error propagation as the continuum branch, but the peak terms
                    // start at index 0 here instead of 3.
                    double deriv = 2.5066846 * Math.Sqrt( Math.Pow(parms[gauss+2],2.0)*covar[gauss,gauss] + Math.Pow(parms[gauss],2.0)*covar[gauss+2,gauss+2] + 2.0*covar[gauss,gauss+2]*parms[gauss]*parms[gauss+2] );
                    double area  = Area[n];
                    // uncertainty is the larger of the fractional uncertainty from the fit or the Poisson driven fractional uncertainty...
                    deriv /= area;
                    double FU1   = Math.Sqrt(area) / area;
                    deriv = Math.Max(deriv, FU1);
                    AreaUnc[n]   = Math.Min(deriv, 1.0);
                }

                // fill boxes...with info
                int peakNr = (int) Int32.Parse(labelPeakNumber.Text) - 1;
                textBoxYo.Text  = Yo[peakNr].ToString("0.0");
                textBoxXo.Text  = Xo[peakNr].ToString("0.0");
                textBoxFWc.Text = FWc[peakNr].ToString("0.0");

                labelEnergy.Text = "Energy  " + Energy[peakNr].ToString("0.00") + "  keV";
                labelFWHM.Text   = "FWHM    " + FWHM[peakNr].ToString("0.00") + "  keV";
                labelArea.Text   = "Area    " + Area[peakNr].ToString("0") + "  +/-  " + AreaUnc[peakNr].ToString("0.0%");

                for (n=0;n<nTerms;n++) if (ia[n]) nFitted++;      // count the fitted parameters...
            }

            // Reduced chi-square: chisq divided by the degrees of freedom, nChannels minus the
            // number of free parameters minus one. With 40 channels, one peak and the continuum
            // all free (6 terms), the divisor is 40-6-1 = 33. If the free parameters reach
            // nChannels-1 the divisor is zero or negative.
            double chi_sq = chisq/(nChannels-nFitted-1);
            labelChiSq.Text = chi_sq.ToString("0.0");

            makePlot();

            fitToData = true;

            System.Windows.Forms.Cursor.Current = Cursors.Default;

        }    // end_method=buttonFit_Click(object,sender,event_EventArgs)

        // ==============================================

		private void buttonReturn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}    // end_method=buttonReturn_Click(object,sender,event_EventArgs)

		// ==============================================

		private void buttonSaveData_Click(object sender, System.EventArgs e)
		{
			roiPeaks = new List<Peak>();

			float[] specPt = Frm_SpectrumViewer.primaryData.specData;
			int nchan = Frm_SpectrumViewer.primaryData.nChannels;

			// This local nPeaks shadows the field and is reread from the control.
			int nPeaks = (int) Int32.Parse(peakCountUpDown.Text);

			int n;
			for (n=0; n<nPeaks; n++)
			{
				double range = 1.0;
				// The search starts at one FWHM either side of the centre, clamped to the ROI and
				// to the spectrum. The lower bound of 3 keeps the start-1 lookup below inside the
				// array.
				int start = (int) Math.Max(Xo[n] - range*FWc[n], frm_PeakInformation.roiChannels[0]);
				int end   = (int) Math.Min(Xo[n] + range*FWc[n], frm_PeakInformation.roiChannels[frm_PeakInformation.roiChannels.Length-1]);
				start = Math.Max(start,3);
				end   = Math.Min(end, nchan-2);

				// adjusting start and endchannels to find embedded peaks from the spectrum data
				while (specPt[start-1] <= specPt[start])
				{
					if (start > 3)
						start--;
					else
						break;
				}

				// end stops at nchan-2, so end+1 stays a valid spectrum index.
				while (specPt[end+1] <= specPt[end])
				{
					if (end < nchan-2)
						end++;
					else
						break;
				}

				// get peak data
				Peak peak = new Peak();
				peak.start = (int) Math.Max(start, frm_PeakInformation.roiChannels[0]);
				peak.end   = (int) Math.Min(end, frm_PeakInformation.roiChannels[frm_PeakInformation.roiChannels.Length-1]);
				peak.channel = Xo[n];

				peak.energy    = Energy[n];
				peak.FWch      = FWc[n];
				peak.gaussianArea        = Area[n];
				peak.gaussianUncertainty = AreaUnc[n];

				peak.A[0] = Area[n] / (FWc[n]*1.0645);
				peak.A[1] = Xo[n];
				peak.A[2] = FWc[n] / 2.3548;

				peak.fit = true;

				roiPeaks.Add(peak);
			}

			// Sorting comes before the overlap pass, because that pass compares each peak only
			// with its neighbour in the list.
			frm_PeakInformation.sortPeakList(ref roiPeaks);

			// assure that there will be no duplicate peaks following the possible adjustment in start and end values

			for (n=1; n<nPeaks; n++)
			{
				int FWHM = (int)roiPeaks[n].FWch;
				// When two neighbouring regions lie within one FWHM of each other, both are split
				// at the lowest-count channel between the two centres. If no channel is lower than
				// the first centre, low stays -1, and the midpoint rule below handles that case.
				if ((roiPeaks[n].start - roiPeaks[n-1].end) < FWHM)
				{
					int low = -1;
					double minCount = specPt[(int)roiPeaks[n-1].channel];
					int i = (int)roiPeaks[n-1].channel;
					int start = (int)roiPeaks[n].channel;
                    int j;
					for (j=i; j<=start; j++)
					{
						if (specPt[j] < minCount)
						{
							minCount = specPt[j];
							low = j;
						}
					}
					roiPeaks[n-1].end   = roiPeaks[n].start = low;
				}

				if ((roiPeaks[n].start == -1) && (roiPeaks[n-1].end == -1))
				{
					// Fallback when the minimum search found no valley: the boundary goes halfway
					// between the outer edges of the pair.
					int mid = roiPeaks[n-1].start + ((roiPeaks[n].end - roiPeaks[n-1].start) / 2);
					roiPeaks[n-1].end   = roiPeaks[n].start = mid;
				}
			}

			for (n=0;n<nPeaks;n++)
			{
			    Peak p = roiPeaks[n];
				int range = p.end - p.start + 1;
                if (DEBUG_PRINT) Console.WriteLine(n.ToString("Peak 0")+p.start.ToString(" Start 0 ")+p.end.ToString(" End  0"));

				if (range > 0)
				{
					p.continuumCounts = new double[range];

					double grossCounts = 0.0;
					double netCounts = 0.0;
					double cont      = 0.0;
					// istart turns a spectrum channel into an index into roiCounts. peak.start is
					// clamped to the ROI, so istart is zero or more.
					int istart       = p.start - (int) frm_PeakInformation.roiChannels[0];
					int m;
					int chnl;

					for (m=0;m<range;m++)
					{
						chnl = m + istart;
						grossCounts += frm_PeakInformation.roiCounts[chnl];

						if (checkBoxFitContinuum.Checked)
						{
							// The fitted polynomial is evaluated at the ROI offset chnl, matching
							// the X values passed to the fit.
							p.continuumCounts[m] = continuumZero + continuumSlope*chnl + continuumQuad*chnl*chnl;
						}
						else
						{
							if (chnl < 0)
							{
								p.continuumCounts[m] = roiContinuum[0];
							}
							else if (chnl >= roiContinuum.Length)
							{
								p.continuumCounts[m] = roiContinuum[roiContinuum.Length-1];
							}
							else
							{
								p.continuumCounts[m] = roiContinuum[chnl];
							}
						}

						cont += p.continuumCounts[m];
						netCounts += frm_PeakInformation.roiCounts[chnl] - p.continuumCounts[m];
					}

					p.grossCounts = grossCounts;
					p.netCounts = netCounts;

					// fractional uncertainty based on background counts is sqrt(sum-bkgnd counts)/netCounts, limited to 1
					double sumBkgd = grossCounts + (range-(nBkgChannels-1)*2) / (nBkgChannels*2.0)*cont;
					double fc = (float) Math.Min(Math.Sqrt(sumBkgd) / netCounts, 1.0);
					p.fractionalError = fc;

					//
					// check if peak already exists (within half the FWHM)
					double eps;
					bool found = false;
					int k;
					for (k=0;k<frm_PeakInformation.peaks.Count;k++)
					{
						eps = frm_PeakInformation.peaks[k].channel - p.channel;
						// A saved peak replaces an existing list entry whose centre lies within
						// half a FWHM. Otherwise it is appended. Only the first match is replaced.
						if (Math.Abs(eps) < 0.5*p.FWch)
						{
							found = true;
							p.NuclideID = frm_PeakInformation.simpleLibraryDrivenNuclideID(p.energy);
							frm_PeakInformation.peaks[k] = p;
							if (DEBUG_PRINT) Console.WriteLine("Peak "+n.ToString("0 Replaced in Peaks"));
							break;
						}
					}
					if (!found)
					{
						p.NuclideID = frm_PeakInformation.simpleLibraryDrivenNuclideID(p.energy);
						frm_PeakInformation.peaks.Add(p);
						if (DEBUG_PRINT) Console.WriteLine("Peak "+n.ToString("0 Added to Peaks"));
					}
				}

			}   // end_for(n...)

			frm_PeakInformation.sortPeakList(ref frm_PeakInformation.peaks);
			fitSaved = true;

		}    // end_method=buttonSaveData_Click(object,sender,event_EventArgs)

		// ==============================================

		private void textBoxPolynomialZero_TextChanged(object sender, System.EventArgs e)
		{
			double val;
			if (Double.TryParse(textBoxPolynomialZero.Text, out val))
				continuumZero = val;
		}    // end_method=textBoxPolynomialZero_TextChanged(object,sender,event_EventArgs)

		private void textBoxPolynomialSlope_TextChanged(object sender, System.EventArgs e)
		{
			double val;
			if (Double.TryParse(textBoxPolynomialSlope.Text, out val))
				continuumSlope = val;
		}    // end_method=textBoxPolynomialSlope_TextChanged(object,sender,event_EventArgs)

		private void textBoxPolynomialQuad_TextChanged(object sender, System.EventArgs e)
		{
			double val;
			if (Double.TryParse(textBoxPolynomialQuad.Text, out val))
				continuumQuad = val;
		}    // end_method=textBoxPolynomialQuad_TextChanged(object,sender,event_EventArgs)

		// ==============================================

		private void textBoxXo_TextChanged(object sender, System.EventArgs e)
		{
			double val;
			if (Double.TryParse(textBoxXo.Text, out val))
			{
				int n = (int) Int32.Parse(labelPeakNumber.Text);
				Xo[n-1] = val;
			}
		}    // end_method=textBoxXo_TextChanged(object,sender,event_EventArgs)

		private void textBoxYo_TextChanged(object sender, System.EventArgs e)
		{
			double val;
			if (Double.TryParse(textBoxYo.Text, out val))
			{
				int n = (int) Int32.Parse(labelPeakNumber.Text);
				Yo[n-1] = val;
			}
		}    // end_method=textBoxYo_TextChanged(object,sender,event_EventArgs)

		private void textBoxFWc_TextChanged(object sender, System.EventArgs e)
		{
			double val;
			if (Double.TryParse(textBoxFWc.Text, out val))
			{
				int n = (int) Int32.Parse(labelPeakNumber.Text);
				FWc[n-1] = val;
			}
		}    // end_method=textBoxFWc_TextChanged(object,sender,event_EventArgs)

		// ==============================================

		private void checkBoxXo_CheckedChanged(object sender, System.EventArgs e)
		{
			int n = (int) Int32.Parse(labelPeakNumber.Text);
			XoFixed[n-1] = checkBoxXo.Checked;
		}    // end_method=checkBoxXo_CheckedChanged(object,sender,event_EventArgs)

		private void checkBoxYo_CheckedChanged(object sender, System.EventArgs e)
		{
			int n = (int) Int32.Parse(labelPeakNumber.Text);
			YoFixed[n-1] = checkBoxYo.Checked;
		}    // end_method=checkBoxYo_CheckedChanged(object,sender,event_EventArgs)

		private void checkBoxFWc_CheckedChanged(object sender, System.EventArgs e)
		{
			int n = (int) Int32.Parse(labelPeakNumber.Text);
			FWcFixed[n-1] = checkBoxFWc.Checked;
		}    // end_method=checkBoxFWc_CheckedChanged(object,sender,event_EventArgs)

		// ==============================================

        private void Mnu_File_Exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }    // end_method=Mnu_File_Exit_Click(object,sender,event_EventArgs)

        private void Mnu_Help_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Right clicking the mouse on the graph will show additional plot options", "Interactive Fit");
        }    // end_method=Mnu_Help_Click(object,sender,event_EventArgs)

        // ==============================================

		private void radioButtonSemiLog_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonSemiLog.Checked)
			{
				makePlot();
			}
		}    // end_method=radioButtonSemiLog_CheckedChanged(object,sender,event_EventArgs)

		private void radioButtonLinear_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonLinear.Checked)
			{
				makePlot();
			}
		}    // end_method=radioButtonLinear_CheckedChanged(object,sender,event_EventArgs)

		// ==============================================

		private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonNone.Checked)
			{
				// nGridType records which grid instance is on the surface (0 none, 1 coarse, 2
				// fine), so only that one is removed.
				if (nGridType == 1)
					plotSurface.Remove(myGrid_C, false);
				else if (nGridType == 2)
					plotSurface.Remove(myGrid_F, false);

				nGridType = 0;
				plotSurface.Refresh();
			}
		}    // end_method=radioButtonNone_CheckedChanged(object,sender,event_EventArgs)

		private void radioButtonCoarse_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonCoarse.Checked)
			{
				if (nGridType == 2)
					plotSurface.Remove(myGrid_F, false);

				if (nGridType != 1)
					plotSurface.Add(myGrid_C);

				nGridType = 1;
				plotSurface.Refresh();
			}
		}    // end_method=radioButtonCoarse_CheckedChanged(object,sender,event_EventArgs)

		private void radioButtonFine_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonFine.Checked)
			{
				if (nGridType == 1)
					plotSurface.Remove(myGrid_C, false);

				if (nGridType != 2)
					plotSurface.Add(myGrid_F);

				nGridType = 2;
				plotSurface.Refresh();
			}
		}    // end_method=radioButtonFine_CheckedChanged(object,sender,event_EventArgs)

		// ==============================================

		private void radioButtonRubberBand_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonRubberBand.Checked)
			{
				plotSurface.AddInteraction(rubberBandZoom);
				plotSurface.RemoveInteraction(verticalDrag);
				plotSurface.RemoveInteraction(horizontalDrag);
				plotSurface.Refresh();
			}
		}    // end_method=radioButtonRubberBand_CheckedChanged(object,sender,event_EventArgs)

		private void radioButtonVerticalAndHorizontal_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonVerticalAndHorizontal.Checked)
			{
				plotSurface.AddInteraction(verticalDrag);
				plotSurface.AddInteraction(horizontalDrag);
				plotSurface.RemoveInteraction(rubberBandZoom);
				plotSurface.Refresh();
			}
		}    // end_method=radioButtonVerticalAndHorizontal_CheckedChanged(object,sender,event_EventArgs)

		// ==============================================

		#region NPlot Support functions

		private void makePlot()
		{
			// Order matters. The plots must be added before AddAxis, and the grid (added in
			// AddInteractions) must come after the plots so it draws on top. Residuals depend on
			// the gaussian and continuum arrays built here.
			plotSurface.Clear();
			AddRawSpectrum();
			AddContinuum();
			AddFittedPeaks();
			AddAxis();
			AddInteractions();
			plotSurface.Refresh();

			AddResiduals();
			residuals.YAxis1.Label = "   ";
			residuals.Refresh();
		}    // end_method-makePlot()

		private void AddRawSpectrum()
		{
			this.Mnu_File_Print.Enabled = true;

			float eZero = (float) Frm_SpectrumViewer.primaryData.fEZero;
			float eGain = (float) Frm_SpectrumViewer.primaryData.fEGain;
			float eQuad = (float) Frm_SpectrumViewer.primaryData.fEQuad;

			// countsMin starts at 666, so a minimum above 666 is never recorded. The axis floor is
			// then 666, or 66.6 on the log scale.
			countsMin = 666.0;
			countsMax = 0.0;

			// create arrays of data
			plotEnergy = new double[nChannels];
			dummy      = new double[nChannels];
			double[] plotCounts = (double[])frm_PeakInformation.roiCounts.Clone();

			for (int m=0;m<nChannels;m++)
			{
				double chan = m + frm_PeakInformation.roiChannels[0];
				plotEnergy[m] = eZero + eGain*chan + eQuad*Math.Pow(chan,2.0);

                // Counts at or below 0.1 are raised to 0.1 in a copy that is plotted, so the log
                // axis never sees zero while the fits keep the counts in roiCounts.
                if (plotCounts[m] <= 0.1)
                    plotCounts[m] = 0.1f;

				if (plotCounts[m] < countsMin)
					countsMin = plotCounts[m];

				if (plotCounts[m] > countsMax)
					countsMax = plotCounts[m];
	
				// The dummy series exists only to give the top energy axis a plot to scale
				// against.
				dummy[m] = 0.1f;
			}

			// Draw spectrum with appropriate Y axis
			try
			{
				NPlot.LinePlot lp = new NPlot.LinePlot();

				lp.OrdinateData = plotCounts;
				lp.AbscissaData = frm_PeakInformation.roiChannels;
				lp.Label = "Raw Spectrum";
				lp.Pen = new System.Drawing.Pen(System.Drawing.Color.Blue,2.0f);
				plotSurface.Add(lp, NPlot.PlotSurface2D.XAxisPosition.Bottom,
					                NPlot.PlotSurface2D.YAxisPosition.Left);

				// Add extra x axis for energy to top of plot
				NPlot.LinePlot lp2 = new NPlot.LinePlot();

				lp2.OrdinateData = dummy;
				lp2.AbscissaData = plotEnergy;
				lp2.ShowInLegend = false;
				lp2.Pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2.0f);
				plotSurface.Add(lp2, NPlot.PlotSurface2D.XAxisPosition.Top,
					                 NPlot.PlotSurface2D.YAxisPosition.Left);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Plot:OpenSpectrum-W- Bad Data???:",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}    // end_method-AddRawSpectrum()

		private void AddContinuum()
		{
			try
			{
				continuumMin = 666.0;
				continuumMax = 0.1;

				continuum = new double[nChannels];
				for (int n=0;n<nChannels;n++)
				{
                    roiContinuum[n] = Math.Max(0.1, roiContinuum[n]);

				    // The polynomial is evaluated at the index n, which is the offset from the
				    // first ROI channel, matching the fit. Text that does not parse throws here
				    // and is reported by the catch.
				    continuum[n] = Double.Parse(textBoxPolynomialZero.Text) +
								   Double.Parse(textBoxPolynomialSlope.Text)*n +
								   Double.Parse(textBoxPolynomialQuad.Text) * Math.Pow((double)n,2.0);

                    continuum[n] = Math.Max(0.1, continuum[n]);
					continuumMin = Math.Min(continuum[n], continuumMin);
					continuumMax = Math.Max(continuum[n], continuumMax);
				}

				continuumMin = Math.Max(0.1, continuumMin);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Plot:AddContinuum-W- The file could not be read:",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}

			// Now plot the data
			NPlot.LinePlot lp = new NPlot.LinePlot();

			// The plotted continuum follows the checkbox: the polynomial when the continuum is
			// fitted, otherwise the step estimate.
			lp.OrdinateData = checkBoxFitContinuum.Checked ? continuum : roiContinuum;
			lp.AbscissaData = frm_PeakInformation.roiChannels;
			lp.Label = "Continuum";
			lp.Pen = new System.Drawing.Pen(System.Drawing.Color.Green,2.0f);
			plotSurface.Add(lp, NPlot.PlotSurface2D.XAxisPosition.Bottom,
				                NPlot.PlotSurface2D.YAxisPosition.Left);
		}    // end_method-AddContinuum()

		private void AddFittedPeaks()
		{
			gaussian = new double[nChannels];

			try
			{
				double[] A = new double[3];
				for (int i=0;i<nChannels;i++)
				{
                    gaussian[i] = 0.1;
					for (int gauss=0;gauss<nPeaks;gauss++)
					{
						A[0] = Yo[gauss];
						A[1] = Xo[gauss];
						A[2] = FWc[gauss] / 2.3548;		// convert FWHM (FWc) to sigma
						double x;
						double argx;
						// avoid overflow error in floating point exponentiation!!!
						x = (frm_PeakInformation.roiChannels[i] - A[1]) / A[2];
						argx = x * x;
						// Terms beyond 10 sigma (x^2 >= 100) are skipped, and contributions under
						// 0.1 are dropped. Each channel starts at 0.1 so the log axis has a floor.
						if (argx < 100.0)
						{
							double tmp;
							tmp = A[0] * Math.Exp(-argx/2.0);
							// avoid denorm!!
							if (tmp >= 0.1)
							{
								gaussian[i] += tmp;
							}
						}
					}    // end_for(gauss...)
				}    // end-for(i...)

				NPlot.LinePlot lp = new NPlot.LinePlot();

				lp.OrdinateData = gaussian;
				lp.AbscissaData = frm_PeakInformation.roiChannels;
				lp.Label = "Fitted Peaks";
				lp.Pen = new System.Drawing.Pen(System.Drawing.Color.Red,2.0f);
				plotSurface.Add(lp, NPlot.PlotSurface2D.XAxisPosition.Bottom,
					                NPlot.PlotSurface2D.YAxisPosition.Left);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Plot:OpenFittedPeaks-W- The file could not be read:",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}

		}    // end_method-AddFittedPeaks()

		private void AddResiduals()
		{
			try
			{
				this.residuals.Clear();
				int nChannels = frm_PeakInformation.roiChannels.Length;
				double[] residual = new double[nChannels];
				double my_max = 0.0;
				double my_min = 1.0e9;

				for (int n=0;n<nChannels;n++)
				{
					// The residual subtracts the continuum the fit used: the polynomial when the
					// continuum is fitted, otherwise the step estimate. It relies on gaussian and
					// continuum from the same makePlot pass.
					residual[n] = frm_PeakInformation.roiCounts[n] - gaussian[n] - (checkBoxFitContinuum.Checked ? continuum : roiContinuum)[n];
					double q = Math.Max(frm_PeakInformation.roiCounts[n], continuum[n]+gaussian[n]);
					my_max = Math.Max(my_max, q);
					my_min = Math.Min(my_min, frm_PeakInformation.roiCounts[n]);
				}

				NPlot.LinePlot lp = new NPlot.LinePlot();

				lp.OrdinateData = residual;
				lp.AbscissaData = frm_PeakInformation.roiChannels;
				lp.Label = "Residual";
				lp.ShowInLegend = false;
				lp.Pen = new System.Drawing.Pen(System.Drawing.Color.Green);
				this.residuals.Add(lp);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Plot:AddResidules-W-",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}

		}    // end_method-AddResiduals()

		private void AddAxis()
		{
			// Draw X-axes first
			try
			{
				NPlot.LinearAxis lin = new NPlot.LinearAxis(plotSurface.XAxis1);
				lin.WorldMin = frm_PeakInformation.roiChannels[0];
				lin.WorldMax = frm_PeakInformation.roiChannels[nChannels-1];
				lin.AxisColor = System.Drawing.Color.Black;
				lin.LabelColor = System.Drawing.Color.Black;
				lin.TickTextColor = System.Drawing.Color.Black;
				lin.AutoScaleTicks = true;
				lin.Label = "Channel";
				plotSurface.XAxis1 = lin;

				// Add extra X axis for energy to top of plot
				lin = new NPlot.LinearAxis(plotSurface.XAxis2);
				lin.WorldMin = plotEnergy[0];
				lin.WorldMax = plotEnergy[plotEnergy.GetUpperBound(0)];
				lin.AxisColor = System.Drawing.Color.Black;
				lin.LabelColor = System.Drawing.Color.Black;
				lin.TickTextColor = System.Drawing.Color.Black;
				lin.AutoScaleTicks = true;
				lin.Label = "Energy (keV)";
				plotSurface.XAxis2 = lin;

				// Linear or Semi log scale in the Y  axis...
				if (radioButtonSemiLog.Checked)
				{
					NPlot.LogAxis yAxis = new NPlot.LogAxis(plotSurface.YAxis1);      // "YAxis1" for LHS, "YAxis2" for RHS
					yAxis.WorldMin = 0.1*countsMin;
					yAxis.WorldMax = countsMax;
					yAxis.AxisColor = Color.Black;
					yAxis.LabelColor = Color.Black;
					yAxis.TickTextColor = Color.Black;
					yAxis.AutoScaleTicks = true;
					yAxis.Label = "Counts";
					plotSurface.YAxis1 = yAxis;
				}
				else
				{
					NPlot.LinearAxis yAxis = new NPlot.LinearAxis(plotSurface.YAxis1);      // "YAxis1" for LHS, "YAxis2" for RHS
					yAxis.WorldMin = countsMin;
					yAxis.WorldMax = countsMax;
					yAxis.AxisColor = Color.Black;
					yAxis.LabelColor = Color.Black;
					yAxis.TickTextColor = Color.Black;
					yAxis.AutoScaleTicks = true;
					yAxis.Label = "Counts";
					plotSurface.YAxis1 = yAxis;
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Plot:add_Axis-W- Bad Data???:",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}    // end_method-AddAxis()

		private void AddLegend()
		{
			try
			{
				NPlot.Legend legend = new NPlot.Legend();
				legend.AttachTo(NPlot.PlotSurface2D.XAxisPosition.Top,
					            NPlot.PlotSurface2D.YAxisPosition.Right);
				legend.VerticalEdgePlacement = NPlot.Legend.Placement.Inside;
				legend.HorizontalEdgePlacement = NPlot.Legend.Placement.Inside;
				legend.YOffset = 15;
				legend.XOffset = -20;
				plotSurface.Legend = legend;
				plotSurface.LegendZOrder = 1;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Plot:add_Legend-W- Bad Data:",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}    // end_method-AddLegend()

		private void AddInteractions()
		{
			try
			{
				if (radioButtonRubberBand.Checked)
				{
					plotSurface.AddInteraction(rubberBandZoom);
				}
				else
				{
					plotSurface.AddInteraction(horizontalDrag);
					plotSurface.AddInteraction(verticalDrag);
				}

				// Coarse grid...
				//
				// We must add the grid to the plot surface AFTER the
				// plots, so that the lines appear on top of the plots.
				myGrid_C = new NPlot.Grid();
				myGrid_C.HorizontalGridType = NPlot.Grid.GridType.Coarse;
				myGrid_C.VerticalGridType   = NPlot.Grid.GridType.Coarse;

				// We provide an identical second grid, this one with
				// finer grid lines; only one of them is shown at a time.
				myGrid_F = new NPlot.Grid();
				myGrid_F.HorizontalGridType = NPlot.Grid.GridType.Fine;
				myGrid_F.VerticalGridType = NPlot.Grid.GridType.Fine;

				if (radioButtonCoarse.Checked)
				{
					plotSurface.Add(myGrid_C);
					nGridType = 1;
				}
				else if (radioButtonFine.Checked)
				{
					plotSurface.Add(myGrid_F);
					nGridType = 2;
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Plot:add_Interactions-W- Bad Data???:",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}    // end_method-AddInteractions()

		#endregion

		// ==============================================

		#region Printing support

		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			plotSurface.Draw(ev.Graphics, ev.MarginBounds);
			ev.HasMorePages = false;
		}    // end_method-pd_PrintPage(object,sender,PrintPageEventArgs_ev)

		private void menuItemPageSetup_Click(object sender, System.EventArgs e)
		{
		}    // end_method-menuItemPageSetup_Click(object,sender,event_EventArgs)

		private void Mnu_File_Print_Click(object sender, System.EventArgs e)
		{
		}    // end_method-Mnu_File_Print_Click(object,sender,event_EventArgs)

		#endregion

	}    // end_class=frm_InteractiveFit

}    // end_namespace=SpectrumViewer
