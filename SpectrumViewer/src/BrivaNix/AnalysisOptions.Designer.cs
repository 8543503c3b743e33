namespace BrivaNix
{
    partial class AnalysisOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.General = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSelectBackground = new System.Windows.Forms.Button();
            this.txt_System_Background_File = new System.Windows.Forms.TextBox();
            this.checkBoxCreateSystemBackground = new System.Windows.Forms.CheckBox();
            this.checkBoxUseDefaultGammaPath = new System.Windows.Forms.CheckBox();
            this.checkBoxVerbose = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtFwQuad = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFwSlope = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFwZero = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtnCustom = new System.Windows.Forms.RadioButton();
            this.rbtnNaI = new System.Windows.Forms.RadioButton();
            this.rbtnCZT = new System.Windows.Forms.RadioButton();
            this.rbtnGermanium = new System.Windows.Forms.RadioButton();
            this.Peak_Finder = new System.Windows.Forms.TabPage();
            this.checkBoxSumSinglets = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.numericUpDownMinimumPeakEnergy = new System.Windows.Forms.NumericUpDown();
            this.checkBoxConvoluteRawData = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.numericUpDownUpperEndPoint = new System.Windows.Forms.NumericUpDown();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.numericUpDownLowerEndPoint = new System.Windows.Forms.NumericUpDown();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.numericUpDownSearchWindow = new System.Windows.Forms.NumericUpDown();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.numericUpDownSensitivity = new System.Windows.Forms.NumericUpDown();
            this.Auto_Calibrate = new System.Windows.Forms.TabPage();
            this.checkBoxAutoCalibrate = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmdSelectCalibration_File = new System.Windows.Forms.Button();
            this.txtAutoCalibrationFile = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmdNewEnergyList = new System.Windows.Forms.Button();
            this.cmdSaveEnergyList = new System.Windows.Forms.Button();
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.txtEnergy = new System.Windows.Forms.TextBox();
            this.cmdRemoveEnergy = new System.Windows.Forms.Button();
            this.cmdAddEnergy = new System.Windows.Forms.Button();
            this.Nuclide_ID_1 = new System.Windows.Forms.TabPage();
            this.checkBoxIgnoreHalfLives = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSpecialDiagnosticAnalysis = new System.Windows.Forms.TextBox();
            this.checkBoxRemoveUnidentifiedPeaks = new System.Windows.Forms.CheckBox();
            this.checkBoxCalculateEfficiencies = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxPerformNuclideID = new System.Windows.Forms.CheckBox();
            this.textConfidenceInterval = new System.Windows.Forms.TextBox();
            this.checkBoxCI_Information = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxUpperLimits = new System.Windows.Forms.CheckBox();
            this.txtMedium = new System.Windows.Forms.TextBox();
            this.checkBoxMDACalculation = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxSummaryFile = new System.Windows.Forms.CheckBox();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.checkBoxIgnoreAgBRs = new System.Windows.Forms.CheckBox();
            this.checkBoxRemoveIdentifiedPeaks = new System.Windows.Forms.CheckBox();
            this.checkBoxRealAGs = new System.Windows.Forms.CheckBox();
            this.Nuclide_ID_2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonSelectDataLibrary = new System.Windows.Forms.Button();
            this.txtLibraryFile = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxRelativeEfficiencyData = new System.Windows.Forms.CheckBox();
            this.buttonSelectEfficiency = new System.Windows.Forms.Button();
            this.txtEfficiencyFile = new System.Windows.Forms.TextBox();
            this.checkBoxSubtractInternalBackground = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.General.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.Peak_Finder.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumPeakEnergy)).BeginInit();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperEndPoint)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerEndPoint)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSearchWindow)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensitivity)).BeginInit();
            this.Auto_Calibrate.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.Nuclide_ID_1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.Nuclide_ID_2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.General);
            this.tabControl1.Controls.Add(this.Peak_Finder);
            this.tabControl1.Controls.Add(this.Auto_Calibrate);
            this.tabControl1.Controls.Add(this.Nuclide_ID_1);
            this.tabControl1.Controls.Add(this.Nuclide_ID_2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(484, 370);
            this.tabControl1.TabIndex = 0;
            // 
            // General
            // 
            this.General.Controls.Add(this.checkBoxSubtractInternalBackground);
            this.General.Controls.Add(this.groupBox1);
            this.General.Controls.Add(this.checkBoxCreateSystemBackground);
            this.General.Controls.Add(this.checkBoxUseDefaultGammaPath);
            this.General.Controls.Add(this.checkBoxVerbose);
            this.General.Controls.Add(this.groupBox8);
            this.General.Location = new System.Drawing.Point(4, 22);
            this.General.Name = "General";
            this.General.Padding = new System.Windows.Forms.Padding(3);
            this.General.Size = new System.Drawing.Size(476, 344);
            this.General.TabIndex = 0;
            this.General.Text = "General";
            this.General.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonSelectBackground);
            this.groupBox1.Controls.Add(this.txt_System_Background_File);
            this.groupBox1.Location = new System.Drawing.Point(18, 267);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 57);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "System Background ";
            // 
            // buttonSelectBackground
            // 
            this.buttonSelectBackground.Location = new System.Drawing.Point(27, 19);
            this.buttonSelectBackground.Name = "buttonSelectBackground";
            this.buttonSelectBackground.Size = new System.Drawing.Size(53, 23);
            this.buttonSelectBackground.TabIndex = 9;
            this.buttonSelectBackground.Text = "Select";
            this.buttonSelectBackground.UseVisualStyleBackColor = true;
            this.buttonSelectBackground.Click += new System.EventHandler(this.ButtonSelectBackground_Click);
            // 
            // txt_System_Background_File
            // 
            this.txt_System_Background_File.Location = new System.Drawing.Point(95, 21);
            this.txt_System_Background_File.Name = "txt_System_Background_File";
            this.txt_System_Background_File.Size = new System.Drawing.Size(329, 20);
            this.txt_System_Background_File.TabIndex = 7;
            this.txt_System_Background_File.TextChanged += new System.EventHandler(this.TxtSystemBackground_File_TextChanged);
            // 
            // checkBoxCreateSystemBackground
            // 
            this.checkBoxCreateSystemBackground.AutoSize = true;
            this.checkBoxCreateSystemBackground.Location = new System.Drawing.Point(45, 135);
            this.checkBoxCreateSystemBackground.Name = "checkBoxCreateSystemBackground";
            this.checkBoxCreateSystemBackground.Size = new System.Drawing.Size(155, 17);
            this.checkBoxCreateSystemBackground.TabIndex = 12;
            this.checkBoxCreateSystemBackground.Text = "Create System Background";
            this.checkBoxCreateSystemBackground.UseVisualStyleBackColor = true;
            this.checkBoxCreateSystemBackground.CheckedChanged += new System.EventHandler(this.CheckBoxCreateSystemBackground_CheckedChanged);
            // 
            // checkBoxUseDefaultGammaPath
            // 
            this.checkBoxUseDefaultGammaPath.AutoSize = true;
            this.checkBoxUseDefaultGammaPath.Location = new System.Drawing.Point(45, 45);
            this.checkBoxUseDefaultGammaPath.Name = "checkBoxUseDefaultGammaPath";
            this.checkBoxUseDefaultGammaPath.Size = new System.Drawing.Size(146, 17);
            this.checkBoxUseDefaultGammaPath.TabIndex = 11;
            this.checkBoxUseDefaultGammaPath.Text = "Use Default Gamma Path";
            this.checkBoxUseDefaultGammaPath.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultGammaPath.CheckedChanged += new System.EventHandler(this.checkBoxUseDefaultGammaPath_CheckedChanged);
            // 
            // checkBoxVerbose
            // 
            this.checkBoxVerbose.AutoSize = true;
            this.checkBoxVerbose.Location = new System.Drawing.Point(45, 90);
            this.checkBoxVerbose.Name = "checkBoxVerbose";
            this.checkBoxVerbose.Size = new System.Drawing.Size(100, 17);
            this.checkBoxVerbose.TabIndex = 3;
            this.checkBoxVerbose.Text = "Verbose Output";
            this.checkBoxVerbose.UseVisualStyleBackColor = true;
            this.checkBoxVerbose.CheckedChanged += new System.EventHandler(this.CheckBox_Verbose_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txtFwQuad);
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this.txtFwSlope);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Controls.Add(this.txtFwZero);
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.rbtnCustom);
            this.groupBox8.Controls.Add(this.rbtnNaI);
            this.groupBox8.Controls.Add(this.rbtnCZT);
            this.groupBox8.Controls.Add(this.rbtnGermanium);
            this.groupBox8.Location = new System.Drawing.Point(225, 19);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(221, 238);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Detector Type ";
            // 
            // txtFwQuad
            // 
            this.txtFwQuad.Enabled = false;
            this.txtFwQuad.Location = new System.Drawing.Point(112, 196);
            this.txtFwQuad.Name = "txtFwQuad";
            this.txtFwQuad.Size = new System.Drawing.Size(86, 20);
            this.txtFwQuad.TabIndex = 9;
            this.txtFwQuad.Text = "0.000724";
            this.txtFwQuad.TextChanged += new System.EventHandler(this.TxtFwZero_TextChanged);
            this.txtFwQuad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFwZero_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(54, 199);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Quad";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFwSlope
            // 
            this.txtFwSlope.Enabled = false;
            this.txtFwSlope.Location = new System.Drawing.Point(112, 170);
            this.txtFwSlope.Name = "txtFwSlope";
            this.txtFwSlope.Size = new System.Drawing.Size(86, 20);
            this.txtFwSlope.TabIndex = 7;
            this.txtFwSlope.Text = "0.01268";
            this.txtFwSlope.TextChanged += new System.EventHandler(this.TxtFwZero_TextChanged);
            this.txtFwSlope.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFwZero_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 173);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Slope";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFwZero
            // 
            this.txtFwZero.Enabled = false;
            this.txtFwZero.Location = new System.Drawing.Point(112, 144);
            this.txtFwZero.Name = "txtFwZero";
            this.txtFwZero.Size = new System.Drawing.Size(86, 20);
            this.txtFwZero.TabIndex = 5;
            this.txtFwZero.Text = "0.6484";
            this.txtFwZero.TextChanged += new System.EventHandler(this.TxtFwZero_TextChanged);
            this.txtFwZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFwZero_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 147);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Zero";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbtnCustom
            // 
            this.rbtnCustom.AutoSize = true;
            this.rbtnCustom.Location = new System.Drawing.Point(23, 121);
            this.rbtnCustom.Name = "rbtnCustom";
            this.rbtnCustom.Size = new System.Drawing.Size(153, 17);
            this.rbtnCustom.TabIndex = 3;
            this.rbtnCustom.Text = "Custom --- FWHM v Sqrt(E)";
            this.rbtnCustom.UseVisualStyleBackColor = true;
            this.rbtnCustom.Click += new System.EventHandler(this.RbtnCustom_Click);
            // 
            // rbtnNaI
            // 
            this.rbtnNaI.AutoSize = true;
            this.rbtnNaI.Location = new System.Drawing.Point(23, 89);
            this.rbtnNaI.Name = "rbtnNaI";
            this.rbtnNaI.Size = new System.Drawing.Size(60, 17);
            this.rbtnNaI.TabIndex = 2;
            this.rbtnNaI.Text = "NaI (Tl)";
            this.rbtnNaI.UseVisualStyleBackColor = true;
            this.rbtnNaI.Click += new System.EventHandler(this.RbtnNaI_Click);
            // 
            // rbtnCZT
            // 
            this.rbtnCZT.AutoSize = true;
            this.rbtnCZT.Location = new System.Drawing.Point(23, 57);
            this.rbtnCZT.Name = "rbtnCZT";
            this.rbtnCZT.Size = new System.Drawing.Size(46, 17);
            this.rbtnCZT.TabIndex = 1;
            this.rbtnCZT.Text = "CZT";
            this.rbtnCZT.UseVisualStyleBackColor = true;
            this.rbtnCZT.Click += new System.EventHandler(this.RbtnCZT_Click);
            // 
            // rbtnGermanium
            // 
            this.rbtnGermanium.AutoSize = true;
            this.rbtnGermanium.Checked = true;
            this.rbtnGermanium.Location = new System.Drawing.Point(23, 25);
            this.rbtnGermanium.Name = "rbtnGermanium";
            this.rbtnGermanium.Size = new System.Drawing.Size(78, 17);
            this.rbtnGermanium.TabIndex = 0;
            this.rbtnGermanium.TabStop = true;
            this.rbtnGermanium.Text = "Germanium";
            this.rbtnGermanium.UseVisualStyleBackColor = true;
            this.rbtnGermanium.Click += new System.EventHandler(this.RbtnGermanium_Click);
            // 
            // Peak_Finder
            // 
            this.Peak_Finder.Controls.Add(this.checkBoxSumSinglets);
            this.Peak_Finder.Controls.Add(this.groupBox12);
            this.Peak_Finder.Controls.Add(this.checkBoxConvoluteRawData);
            this.Peak_Finder.Controls.Add(this.groupBox11);
            this.Peak_Finder.Controls.Add(this.groupBox7);
            this.Peak_Finder.Controls.Add(this.groupBox10);
            this.Peak_Finder.Controls.Add(this.groupBox9);
            this.Peak_Finder.Location = new System.Drawing.Point(4, 22);
            this.Peak_Finder.Name = "Peak_Finder";
            this.Peak_Finder.Size = new System.Drawing.Size(476, 344);
            this.Peak_Finder.TabIndex = 4;
            this.Peak_Finder.Text = "Peak Finder";
            this.Peak_Finder.UseVisualStyleBackColor = true;
            // 
            // checkBoxSumSinglets
            // 
            this.checkBoxSumSinglets.AutoSize = true;
            this.checkBoxSumSinglets.Location = new System.Drawing.Point(47, 105);
            this.checkBoxSumSinglets.Name = "checkBoxSumSinglets";
            this.checkBoxSumSinglets.Size = new System.Drawing.Size(87, 17);
            this.checkBoxSumSinglets.TabIndex = 20;
            this.checkBoxSumSinglets.Text = "Sum Singlets";
            this.checkBoxSumSinglets.UseVisualStyleBackColor = true;
            this.checkBoxSumSinglets.CheckedChanged += new System.EventHandler(this.checkBoxSumSinglets_CheckedChanged);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.numericUpDownMinimumPeakEnergy);
            this.groupBox12.Location = new System.Drawing.Point(250, 40);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(146, 50);
            this.groupBox12.TabIndex = 19;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Minimum Peak Energy";
            // 
            // numericUpDownMinimumPeakEnergy
            // 
            this.numericUpDownMinimumPeakEnergy.DecimalPlaces = 1;
            this.numericUpDownMinimumPeakEnergy.Location = new System.Drawing.Point(13, 19);
            this.numericUpDownMinimumPeakEnergy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMinimumPeakEnergy.Name = "numericUpDownMinimumPeakEnergy";
            this.numericUpDownMinimumPeakEnergy.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownMinimumPeakEnergy.TabIndex = 4;
            this.numericUpDownMinimumPeakEnergy.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownMinimumPeakEnergy.ValueChanged += new System.EventHandler(this.numericUpDownMinimumPeakEnergy_ValueChanged);
            // 
            // checkBoxConvoluteRawData
            // 
            this.checkBoxConvoluteRawData.AutoSize = true;
            this.checkBoxConvoluteRawData.Location = new System.Drawing.Point(47, 60);
            this.checkBoxConvoluteRawData.Name = "checkBoxConvoluteRawData";
            this.checkBoxConvoluteRawData.Size = new System.Drawing.Size(125, 17);
            this.checkBoxConvoluteRawData.TabIndex = 18;
            this.checkBoxConvoluteRawData.Text = "Convolute Raw Data";
            this.checkBoxConvoluteRawData.UseVisualStyleBackColor = true;
            this.checkBoxConvoluteRawData.CheckedChanged += new System.EventHandler(this.checkBoxConvoluteRawData_CheckedChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.numericUpDownUpperEndPoint);
            this.groupBox11.Location = new System.Drawing.Point(47, 215);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(146, 50);
            this.groupBox11.TabIndex = 17;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Upper End Point";
            // 
            // numericUpDownUpperEndPoint
            // 
            this.numericUpDownUpperEndPoint.DecimalPlaces = 1;
            this.numericUpDownUpperEndPoint.Enabled = false;
            this.numericUpDownUpperEndPoint.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numericUpDownUpperEndPoint.Location = new System.Drawing.Point(13, 19);
            this.numericUpDownUpperEndPoint.Maximum = new decimal(new int[] {
            66,
            0,
            0,
            0});
            this.numericUpDownUpperEndPoint.Name = "numericUpDownUpperEndPoint";
            this.numericUpDownUpperEndPoint.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownUpperEndPoint.TabIndex = 4;
            this.numericUpDownUpperEndPoint.ValueChanged += new System.EventHandler(this.NumericUpDown_UpperEndPoint_ValueChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.numericUpDownLowerEndPoint);
            this.groupBox7.Location = new System.Drawing.Point(47, 276);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(146, 50);
            this.groupBox7.TabIndex = 16;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Lower End Point";
            // 
            // numericUpDownLowerEndPoint
            // 
            this.numericUpDownLowerEndPoint.DecimalPlaces = 1;
            this.numericUpDownLowerEndPoint.Enabled = false;
            this.numericUpDownLowerEndPoint.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numericUpDownLowerEndPoint.Location = new System.Drawing.Point(13, 19);
            this.numericUpDownLowerEndPoint.Maximum = new decimal(new int[] {
            66,
            0,
            0,
            0});
            this.numericUpDownLowerEndPoint.Name = "numericUpDownLowerEndPoint";
            this.numericUpDownLowerEndPoint.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownLowerEndPoint.TabIndex = 4;
            this.numericUpDownLowerEndPoint.ValueChanged += new System.EventHandler(this.NumericUpDown_LowerEndPoint_ValueChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.numericUpDownSearchWindow);
            this.groupBox10.Location = new System.Drawing.Point(250, 162);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(146, 50);
            this.groupBox10.TabIndex = 15;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Search Window (FWHM) ";
            // 
            // numericUpDownSearchWindow
            // 
            this.numericUpDownSearchWindow.DecimalPlaces = 1;
            this.numericUpDownSearchWindow.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numericUpDownSearchWindow.Location = new System.Drawing.Point(13, 19);
            this.numericUpDownSearchWindow.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            this.numericUpDownSearchWindow.Name = "numericUpDownSearchWindow";
            this.numericUpDownSearchWindow.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSearchWindow.TabIndex = 0;
            this.numericUpDownSearchWindow.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownSearchWindow.ValueChanged += new System.EventHandler(this.NumericUpDown_searchWindow_ValueChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.numericUpDownSensitivity);
            this.groupBox9.Location = new System.Drawing.Point(250, 100);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(146, 50);
            this.groupBox9.TabIndex = 14;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Sensitivity ";
            // 
            // numericUpDownSensitivity
            // 
            this.numericUpDownSensitivity.DecimalPlaces = 1;
            this.numericUpDownSensitivity.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numericUpDownSensitivity.Location = new System.Drawing.Point(13, 19);
            this.numericUpDownSensitivity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSensitivity.Name = "numericUpDownSensitivity";
            this.numericUpDownSensitivity.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSensitivity.TabIndex = 4;
            this.numericUpDownSensitivity.Value = new decimal(new int[] {
            12,
            0,
            0,
            65536});
            this.numericUpDownSensitivity.ValueChanged += new System.EventHandler(this.NumericUpDown_Sensitivity_ValueChanged);
            // 
            // Auto_Calibrate
            // 
            this.Auto_Calibrate.Controls.Add(this.checkBoxAutoCalibrate);
            this.Auto_Calibrate.Controls.Add(this.groupBox2);
            this.Auto_Calibrate.Controls.Add(this.groupBox6);
            this.Auto_Calibrate.Location = new System.Drawing.Point(4, 22);
            this.Auto_Calibrate.Name = "Auto_Calibrate";
            this.Auto_Calibrate.Size = new System.Drawing.Size(476, 344);
            this.Auto_Calibrate.TabIndex = 2;
            this.Auto_Calibrate.Text = "Auto Calibrate";
            this.Auto_Calibrate.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoCalibrate
            // 
            this.checkBoxAutoCalibrate.AutoSize = true;
            this.checkBoxAutoCalibrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAutoCalibrate.Location = new System.Drawing.Point(19, 20);
            this.checkBoxAutoCalibrate.Name = "checkBoxAutoCalibrate";
            this.checkBoxAutoCalibrate.Size = new System.Drawing.Size(189, 17);
            this.checkBoxAutoCalibrate.TabIndex = 11;
            this.checkBoxAutoCalibrate.Text = "Automatic Energy Calibration";
            this.checkBoxAutoCalibrate.UseVisualStyleBackColor = true;
            this.checkBoxAutoCalibrate.CheckedChanged += new System.EventHandler(this.CheckBoxAutoCalibrate_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmdSelectCalibration_File);
            this.groupBox2.Controls.Add(this.txtAutoCalibrationFile);
            this.groupBox2.Location = new System.Drawing.Point(19, 53);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(440, 53);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Auto Calibration File ";
            // 
            // cmdSelectCalibration_File
            // 
            this.cmdSelectCalibration_File.Location = new System.Drawing.Point(27, 16);
            this.cmdSelectCalibration_File.Name = "cmdSelectCalibration_File";
            this.cmdSelectCalibration_File.Size = new System.Drawing.Size(53, 23);
            this.cmdSelectCalibration_File.TabIndex = 9;
            this.cmdSelectCalibration_File.Text = "Select";
            this.cmdSelectCalibration_File.UseVisualStyleBackColor = true;
            this.cmdSelectCalibration_File.Click += new System.EventHandler(this.CmdSelectCalibration_File_Click);
            // 
            // txtAutoCalibrationFile
            // 
            this.txtAutoCalibrationFile.Location = new System.Drawing.Point(95, 19);
            this.txtAutoCalibrationFile.Name = "txtAutoCalibrationFile";
            this.txtAutoCalibrationFile.Size = new System.Drawing.Size(329, 20);
            this.txtAutoCalibrationFile.TabIndex = 5;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmdNewEnergyList);
            this.groupBox6.Controls.Add(this.cmdSaveEnergyList);
            this.groupBox6.Controls.Add(this.listBox3);
            this.groupBox6.Controls.Add(this.txtEnergy);
            this.groupBox6.Controls.Add(this.cmdRemoveEnergy);
            this.groupBox6.Controls.Add(this.cmdAddEnergy);
            this.groupBox6.Location = new System.Drawing.Point(19, 126);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(218, 198);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Calibration Energies ";
            // 
            // cmdNewEnergyList
            // 
            this.cmdNewEnergyList.Location = new System.Drawing.Point(16, 134);
            this.cmdNewEnergyList.Name = "cmdNewEnergyList";
            this.cmdNewEnergyList.Size = new System.Drawing.Size(62, 21);
            this.cmdNewEnergyList.TabIndex = 5;
            this.cmdNewEnergyList.Text = "New";
            this.cmdNewEnergyList.UseVisualStyleBackColor = true;
            this.cmdNewEnergyList.Click += new System.EventHandler(this.CmdNew_Click);
            // 
            // cmdSaveEnergyList
            // 
            this.cmdSaveEnergyList.Location = new System.Drawing.Point(16, 161);
            this.cmdSaveEnergyList.Name = "cmdSaveEnergyList";
            this.cmdSaveEnergyList.Size = new System.Drawing.Size(62, 21);
            this.cmdSaveEnergyList.TabIndex = 4;
            this.cmdSaveEnergyList.Text = "Save";
            this.cmdSaveEnergyList.UseVisualStyleBackColor = true;
            this.cmdSaveEnergyList.Click += new System.EventHandler(this.CmdSave_Click);
            // 
            // listBox3
            // 
            this.listBox3.ColumnWidth = 8;
            this.listBox3.FormattingEnabled = true;
            this.listBox3.Location = new System.Drawing.Point(109, 61);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new System.Drawing.Size(91, 121);
            this.listBox3.TabIndex = 3;
            // 
            // txtEnergy
            // 
            this.txtEnergy.Location = new System.Drawing.Point(109, 27);
            this.txtEnergy.Name = "txtEnergy";
            this.txtEnergy.Size = new System.Drawing.Size(91, 20);
            this.txtEnergy.TabIndex = 2;
            this.txtEnergy.TextChanged += new System.EventHandler(this.textBox_Numeric_TextChanged);
            // 
            // cmdRemoveEnergy
            // 
            this.cmdRemoveEnergy.Location = new System.Drawing.Point(18, 61);
            this.cmdRemoveEnergy.Name = "cmdRemoveEnergy";
            this.cmdRemoveEnergy.Size = new System.Drawing.Size(62, 21);
            this.cmdRemoveEnergy.TabIndex = 1;
            this.cmdRemoveEnergy.Text = "Remove";
            this.cmdRemoveEnergy.UseVisualStyleBackColor = true;
            this.cmdRemoveEnergy.Click += new System.EventHandler(this.CmdRemove_Click);
            // 
            // cmdAddEnergy
            // 
            this.cmdAddEnergy.Location = new System.Drawing.Point(16, 27);
            this.cmdAddEnergy.Name = "cmdAddEnergy";
            this.cmdAddEnergy.Size = new System.Drawing.Size(62, 21);
            this.cmdAddEnergy.TabIndex = 0;
            this.cmdAddEnergy.Text = "Add";
            this.cmdAddEnergy.UseVisualStyleBackColor = true;
            this.cmdAddEnergy.Click += new System.EventHandler(this.CmdAdd_Click);
            // 
            // Nuclide_ID_1
            // 
            this.Nuclide_ID_1.Controls.Add(this.checkBoxIgnoreHalfLives);
            this.Nuclide_ID_1.Controls.Add(this.groupBox5);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxRemoveUnidentifiedPeaks);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxCalculateEfficiencies);
            this.Nuclide_ID_1.Controls.Add(this.label6);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxPerformNuclideID);
            this.Nuclide_ID_1.Controls.Add(this.textConfidenceInterval);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxCI_Information);
            this.Nuclide_ID_1.Controls.Add(this.label5);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxUpperLimits);
            this.Nuclide_ID_1.Controls.Add(this.txtMedium);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxMDACalculation);
            this.Nuclide_ID_1.Controls.Add(this.label4);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxSummaryFile);
            this.Nuclide_ID_1.Controls.Add(this.txtHigh);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxIgnoreAgBRs);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxRemoveIdentifiedPeaks);
            this.Nuclide_ID_1.Controls.Add(this.checkBoxRealAGs);
            this.Nuclide_ID_1.Location = new System.Drawing.Point(4, 22);
            this.Nuclide_ID_1.Name = "Nuclide_ID_1";
            this.Nuclide_ID_1.Size = new System.Drawing.Size(476, 344);
            this.Nuclide_ID_1.TabIndex = 3;
            this.Nuclide_ID_1.Text = "Nuclide ID Options";
            this.Nuclide_ID_1.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreHalfLives
            // 
            this.checkBoxIgnoreHalfLives.AutoSize = true;
            this.checkBoxIgnoreHalfLives.Location = new System.Drawing.Point(263, 53);
            this.checkBoxIgnoreHalfLives.Name = "checkBoxIgnoreHalfLives";
            this.checkBoxIgnoreHalfLives.Size = new System.Drawing.Size(106, 17);
            this.checkBoxIgnoreHalfLives.TabIndex = 21;
            this.checkBoxIgnoreHalfLives.Text = "Ignore Half Lives";
            this.checkBoxIgnoreHalfLives.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreHalfLives.CheckedChanged += new System.EventHandler(this.checkBoxIgnoreHalfLives_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.txtSpecialDiagnosticAnalysis);
            this.groupBox5.Location = new System.Drawing.Point(101, 277);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(246, 54);
            this.groupBox5.TabIndex = 20;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Use with Extreme Caution ! ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(130, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "SpecialDiagnosticAnalysis";
            // 
            // txtSpecialDiagnosticAnalysis
            // 
            this.txtSpecialDiagnosticAnalysis.Location = new System.Drawing.Point(158, 23);
            this.txtSpecialDiagnosticAnalysis.Name = "txtSpecialDiagnosticAnalysis";
            this.txtSpecialDiagnosticAnalysis.Size = new System.Drawing.Size(53, 20);
            this.txtSpecialDiagnosticAnalysis.TabIndex = 19;
            this.txtSpecialDiagnosticAnalysis.Text = "0";
            this.txtSpecialDiagnosticAnalysis.TextChanged += new System.EventHandler(this.txtSpecialDiagnosticAnalysis_TextChanged);
            this.txtSpecialDiagnosticAnalysis.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecialDiagnosticAnalysis_KeyPress);
            // 
            // checkBoxRemoveUnidentifiedPeaks
            // 
            this.checkBoxRemoveUnidentifiedPeaks.AutoSize = true;
            this.checkBoxRemoveUnidentifiedPeaks.Location = new System.Drawing.Point(263, 144);
            this.checkBoxRemoveUnidentifiedPeaks.Name = "checkBoxRemoveUnidentifiedPeaks";
            this.checkBoxRemoveUnidentifiedPeaks.Size = new System.Drawing.Size(192, 17);
            this.checkBoxRemoveUnidentifiedPeaks.TabIndex = 16;
            this.checkBoxRemoveUnidentifiedPeaks.Text = "Remove Unidentified Library Peaks";
            this.checkBoxRemoveUnidentifiedPeaks.UseVisualStyleBackColor = true;
            this.checkBoxRemoveUnidentifiedPeaks.CheckedChanged += new System.EventHandler(this.checkBoxRemoveUnidentifiedPeaks_CheckedChanged);
            // 
            // checkBoxCalculateEfficiencies
            // 
            this.checkBoxCalculateEfficiencies.AutoSize = true;
            this.checkBoxCalculateEfficiencies.Location = new System.Drawing.Point(26, 64);
            this.checkBoxCalculateEfficiencies.Name = "checkBoxCalculateEfficiencies";
            this.checkBoxCalculateEfficiencies.Size = new System.Drawing.Size(127, 17);
            this.checkBoxCalculateEfficiencies.TabIndex = 6;
            this.checkBoxCalculateEfficiencies.Text = "Calculate Efficiencies";
            this.checkBoxCalculateEfficiencies.UseVisualStyleBackColor = true;
            this.checkBoxCalculateEfficiencies.CheckedChanged += new System.EventHandler(this.CheckBoxCalculateEfficiencies_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 173);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Confidence Interval Threshold";
            // 
            // checkBoxPerformNuclideID
            // 
            this.checkBoxPerformNuclideID.AutoSize = true;
            this.checkBoxPerformNuclideID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPerformNuclideID.Location = new System.Drawing.Point(26, 32);
            this.checkBoxPerformNuclideID.Name = "checkBoxPerformNuclideID";
            this.checkBoxPerformNuclideID.Size = new System.Drawing.Size(133, 17);
            this.checkBoxPerformNuclideID.TabIndex = 0;
            this.checkBoxPerformNuclideID.Text = "Perform Nuclide ID";
            this.checkBoxPerformNuclideID.UseVisualStyleBackColor = true;
            this.checkBoxPerformNuclideID.CheckedChanged += new System.EventHandler(this.CheckBoxPerformNuclideID_CheckedChanged);
            // 
            // textConfidenceInterval
            // 
            this.textConfidenceInterval.Location = new System.Drawing.Point(177, 169);
            this.textConfidenceInterval.Name = "textConfidenceInterval";
            this.textConfidenceInterval.Size = new System.Drawing.Size(32, 20);
            this.textConfidenceInterval.TabIndex = 14;
            this.textConfidenceInterval.TextChanged += new System.EventHandler(this.textConfidenceInterval_TextChanged);
            // 
            // checkBoxCI_Information
            // 
            this.checkBoxCI_Information.AutoSize = true;
            this.checkBoxCI_Information.Location = new System.Drawing.Point(26, 208);
            this.checkBoxCI_Information.Name = "checkBoxCI_Information";
            this.checkBoxCI_Information.Size = new System.Drawing.Size(115, 17);
            this.checkBoxCI_Information.TabIndex = 1;
            this.checkBoxCI_Information.Text = "Print CI Information";
            this.checkBoxCI_Information.UseVisualStyleBackColor = true;
            this.checkBoxCI_Information.CheckedChanged += new System.EventHandler(this.CheckBoxCI_Information_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(261, 222);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Medium Confidence Level  >";
            // 
            // checkBoxUpperLimits
            // 
            this.checkBoxUpperLimits.AutoSize = true;
            this.checkBoxUpperLimits.Location = new System.Drawing.Point(26, 96);
            this.checkBoxUpperLimits.Name = "checkBoxUpperLimits";
            this.checkBoxUpperLimits.Size = new System.Drawing.Size(131, 17);
            this.checkBoxUpperLimits.TabIndex = 2;
            this.checkBoxUpperLimits.Text = "Calculate Upper Limits";
            this.checkBoxUpperLimits.UseVisualStyleBackColor = true;
            this.checkBoxUpperLimits.CheckedChanged += new System.EventHandler(this.CheckBoxUpperLimits_CheckedChanged);
            // 
            // txtMedium
            // 
            this.txtMedium.Location = new System.Drawing.Point(405, 218);
            this.txtMedium.Name = "txtMedium";
            this.txtMedium.Size = new System.Drawing.Size(32, 20);
            this.txtMedium.TabIndex = 12;
            this.txtMedium.TextChanged += new System.EventHandler(this.txtMedium_TextChanged);
            // 
            // checkBoxMDACalculation
            // 
            this.checkBoxMDACalculation.AutoSize = true;
            this.checkBoxMDACalculation.Location = new System.Drawing.Point(52, 119);
            this.checkBoxMDACalculation.Name = "checkBoxMDACalculation";
            this.checkBoxMDACalculation.Size = new System.Drawing.Size(105, 17);
            this.checkBoxMDACalculation.TabIndex = 4;
            this.checkBoxMDACalculation.Text = "MDA Calculation";
            this.checkBoxMDACalculation.UseVisualStyleBackColor = true;
            this.checkBoxMDACalculation.CheckedChanged += new System.EventHandler(this.CheckBoxMDACalculation_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 197);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "High Confidence Level  >";
            // 
            // checkBoxSummaryFile
            // 
            this.checkBoxSummaryFile.AutoSize = true;
            this.checkBoxSummaryFile.Location = new System.Drawing.Point(26, 240);
            this.checkBoxSummaryFile.Name = "checkBoxSummaryFile";
            this.checkBoxSummaryFile.Size = new System.Drawing.Size(122, 17);
            this.checkBoxSummaryFile.TabIndex = 5;
            this.checkBoxSummaryFile.Text = "Create Summary File";
            this.checkBoxSummaryFile.UseVisualStyleBackColor = true;
            this.checkBoxSummaryFile.CheckedChanged += new System.EventHandler(this.CheckBoxSummaryFile_CheckedChanged);
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(405, 193);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(32, 20);
            this.txtHigh.TabIndex = 10;
            this.txtHigh.TextChanged += new System.EventHandler(this.txtHigh_TextChanged);
            // 
            // checkBoxIgnoreAgBRs
            // 
            this.checkBoxIgnoreAgBRs.AutoSize = true;
            this.checkBoxIgnoreAgBRs.Location = new System.Drawing.Point(263, 30);
            this.checkBoxIgnoreAgBRs.Name = "checkBoxIgnoreAgBRs";
            this.checkBoxIgnoreAgBRs.Size = new System.Drawing.Size(99, 17);
            this.checkBoxIgnoreAgBRs.TabIndex = 7;
            this.checkBoxIgnoreAgBRs.Text = "Ignore AG BR\'s";
            this.checkBoxIgnoreAgBRs.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreAgBRs.CheckedChanged += new System.EventHandler(this.CheckBoxIgnoreAG_BRs_CheckedChanged);
            // 
            // checkBoxRemoveIdentifiedPeaks
            // 
            this.checkBoxRemoveIdentifiedPeaks.AutoSize = true;
            this.checkBoxRemoveIdentifiedPeaks.Location = new System.Drawing.Point(263, 112);
            this.checkBoxRemoveIdentifiedPeaks.Name = "checkBoxRemoveIdentifiedPeaks";
            this.checkBoxRemoveIdentifiedPeaks.Size = new System.Drawing.Size(145, 17);
            this.checkBoxRemoveIdentifiedPeaks.TabIndex = 9;
            this.checkBoxRemoveIdentifiedPeaks.Text = "Remove Identified Peaks";
            this.checkBoxRemoveIdentifiedPeaks.UseVisualStyleBackColor = true;
            this.checkBoxRemoveIdentifiedPeaks.CheckedChanged += new System.EventHandler(this.checkBoxRemoveIdentifiedPeaks_CheckedChanged);
            // 
            // checkBoxRealAGs
            // 
            this.checkBoxRealAGs.AutoSize = true;
            this.checkBoxRealAGs.Location = new System.Drawing.Point(263, 76);
            this.checkBoxRealAGs.Name = "checkBoxRealAGs";
            this.checkBoxRealAGs.Size = new System.Drawing.Size(111, 17);
            this.checkBoxRealAGs.TabIndex = 8;
            this.checkBoxRealAGs.Text = "Require Real AGs";
            this.checkBoxRealAGs.UseVisualStyleBackColor = true;
            this.checkBoxRealAGs.CheckedChanged += new System.EventHandler(this.CheckBoxRealAGs_CheckedChanged);
            // 
            // Nuclide_ID_2
            // 
            this.Nuclide_ID_2.Controls.Add(this.groupBox4);
            this.Nuclide_ID_2.Controls.Add(this.groupBox3);
            this.Nuclide_ID_2.Location = new System.Drawing.Point(4, 22);
            this.Nuclide_ID_2.Name = "Nuclide_ID_2";
            this.Nuclide_ID_2.Padding = new System.Windows.Forms.Padding(3);
            this.Nuclide_ID_2.Size = new System.Drawing.Size(476, 344);
            this.Nuclide_ID_2.TabIndex = 1;
            this.Nuclide_ID_2.Text = "Nuclide ID Files";
            this.Nuclide_ID_2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.buttonSelectDataLibrary);
            this.groupBox4.Controls.Add(this.txtLibraryFile);
            this.groupBox4.Location = new System.Drawing.Point(18, 156);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(440, 92);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Data Library";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(73, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(350, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Note: To specify a list of libraries, preface the file name with an @ symbol";
            // 
            // buttonSelectDataLibrary
            // 
            this.buttonSelectDataLibrary.Location = new System.Drawing.Point(27, 19);
            this.buttonSelectDataLibrary.Name = "buttonSelectDataLibrary";
            this.buttonSelectDataLibrary.Size = new System.Drawing.Size(53, 23);
            this.buttonSelectDataLibrary.TabIndex = 9;
            this.buttonSelectDataLibrary.Text = "Select";
            this.buttonSelectDataLibrary.UseVisualStyleBackColor = true;
            this.buttonSelectDataLibrary.Click += new System.EventHandler(this.ButtonSelectDataLibrary_Click);
            // 
            // txtLibraryFile
            // 
            this.txtLibraryFile.Location = new System.Drawing.Point(95, 19);
            this.txtLibraryFile.Name = "txtLibraryFile";
            this.txtLibraryFile.Size = new System.Drawing.Size(329, 20);
            this.txtLibraryFile.TabIndex = 1;
            this.txtLibraryFile.TextChanged += new System.EventHandler(this.TxtLibraryFile_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxRelativeEfficiencyData);
            this.groupBox3.Controls.Add(this.buttonSelectEfficiency);
            this.groupBox3.Controls.Add(this.txtEfficiencyFile);
            this.groupBox3.Location = new System.Drawing.Point(18, 36);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(440, 91);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Efficiency File";
            // 
            // checkBoxRelativeEfficiencyData
            // 
            this.checkBoxRelativeEfficiencyData.AutoSize = true;
            this.checkBoxRelativeEfficiencyData.Location = new System.Drawing.Point(65, 63);
            this.checkBoxRelativeEfficiencyData.Name = "checkBoxRelativeEfficiencyData";
            this.checkBoxRelativeEfficiencyData.Size = new System.Drawing.Size(140, 17);
            this.checkBoxRelativeEfficiencyData.TabIndex = 10;
            this.checkBoxRelativeEfficiencyData.Text = "Relative Efficiency Data";
            this.checkBoxRelativeEfficiencyData.UseVisualStyleBackColor = true;
            this.checkBoxRelativeEfficiencyData.CheckedChanged += new System.EventHandler(this.checkBoxRelativeEfficiencyData_CheckedChanged);
            // 
            // buttonSelectEfficiency
            // 
            this.buttonSelectEfficiency.Location = new System.Drawing.Point(27, 19);
            this.buttonSelectEfficiency.Name = "buttonSelectEfficiency";
            this.buttonSelectEfficiency.Size = new System.Drawing.Size(53, 23);
            this.buttonSelectEfficiency.TabIndex = 9;
            this.buttonSelectEfficiency.Text = "Select";
            this.buttonSelectEfficiency.UseVisualStyleBackColor = true;
            this.buttonSelectEfficiency.Click += new System.EventHandler(this.Button_SelectEfficiency_Click);
            // 
            // txtEfficiencyFile
            // 
            this.txtEfficiencyFile.Location = new System.Drawing.Point(95, 19);
            this.txtEfficiencyFile.Name = "txtEfficiencyFile";
            this.txtEfficiencyFile.Size = new System.Drawing.Size(329, 20);
            this.txtEfficiencyFile.TabIndex = 3;
            this.txtEfficiencyFile.TextChanged += new System.EventHandler(this.TxtEfficiencyFile_TextChanged);
            // 
            // checkBoxSubtractInternalBackground
            // 
            this.checkBoxSubtractInternalBackground.AutoSize = true;
            this.checkBoxSubtractInternalBackground.Location = new System.Drawing.Point(45, 179);
            this.checkBoxSubtractInternalBackground.Name = "checkBoxSubtractInternalBackground";
            this.checkBoxSubtractInternalBackground.Size = new System.Drawing.Size(165, 17);
            this.checkBoxSubtractInternalBackground.TabIndex = 14;
            this.checkBoxSubtractInternalBackground.Text = "Subtract Internal Background";
            this.checkBoxSubtractInternalBackground.UseVisualStyleBackColor = true;
            this.checkBoxSubtractInternalBackground.CheckedChanged += new System.EventHandler(this.CheckBoxSubtractInternalBackground_CheckedChanged);
            // 
            // AnalysisOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 395);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalysisOptions";
            this.Text = "Analysis Options";
            this.Load += new System.EventHandler(this.Analysis_Options_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AnalysisOptions_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.General.ResumeLayout(false);
            this.General.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.Peak_Finder.ResumeLayout(false);
            this.Peak_Finder.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumPeakEnergy)).EndInit();
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperEndPoint)).EndInit();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerEndPoint)).EndInit();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSearchWindow)).EndInit();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensitivity)).EndInit();
            this.Auto_Calibrate.ResumeLayout(false);
            this.Auto_Calibrate.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.Nuclide_ID_1.ResumeLayout(false);
            this.Nuclide_ID_1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.Nuclide_ID_2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage General;
        private System.Windows.Forms.TabPage Nuclide_ID_2;
        private System.Windows.Forms.TextBox txtEfficiencyFile;
        private System.Windows.Forms.TextBox txtLibraryFile;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonSelectDataLibrary;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonSelectEfficiency;
        private System.Windows.Forms.TabPage Auto_Calibrate;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cmdSelectCalibration_File;
        private System.Windows.Forms.TextBox txtAutoCalibrationFile;
        private System.Windows.Forms.CheckBox checkBoxVerbose;
        private System.Windows.Forms.TextBox txtFwQuad;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFwSlope;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFwZero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtnCustom;
        private System.Windows.Forms.RadioButton rbtnNaI;
        private System.Windows.Forms.RadioButton rbtnCZT;
        private System.Windows.Forms.RadioButton rbtnGermanium;
        private System.Windows.Forms.CheckBox checkBoxAutoCalibrate;
        private System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.TextBox txtEnergy;
        private System.Windows.Forms.Button cmdRemoveEnergy;
        private System.Windows.Forms.Button cmdAddEnergy;
        private System.Windows.Forms.Button cmdSaveEnergyList;
        private System.Windows.Forms.Button cmdNewEnergyList;
        private System.Windows.Forms.CheckBox checkBoxUseDefaultGammaPath;
        private System.Windows.Forms.CheckBox checkBoxRelativeEfficiencyData;
        private System.Windows.Forms.TabPage Nuclide_ID_1;
        private System.Windows.Forms.CheckBox checkBoxRemoveUnidentifiedPeaks;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textConfidenceInterval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMedium;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.CheckBox checkBoxRemoveIdentifiedPeaks;
        private System.Windows.Forms.CheckBox checkBoxRealAGs;
        private System.Windows.Forms.CheckBox checkBoxIgnoreAgBRs;
        private System.Windows.Forms.CheckBox checkBoxCalculateEfficiencies;
        private System.Windows.Forms.CheckBox checkBoxSummaryFile;
        private System.Windows.Forms.CheckBox checkBoxMDACalculation;
        private System.Windows.Forms.CheckBox checkBoxUpperLimits;
        private System.Windows.Forms.CheckBox checkBoxCI_Information;
        private System.Windows.Forms.CheckBox checkBoxPerformNuclideID;
        private System.Windows.Forms.TabPage Peak_Finder;
        private System.Windows.Forms.CheckBox checkBoxCreateSystemBackground;
        private System.Windows.Forms.CheckBox checkBoxSumSinglets;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumPeakEnergy;
        private System.Windows.Forms.CheckBox checkBoxConvoluteRawData;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.NumericUpDown numericUpDownUpperEndPoint;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.NumericUpDown numericUpDownLowerEndPoint;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.NumericUpDown numericUpDownSearchWindow;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.NumericUpDown numericUpDownSensitivity;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonSelectBackground;
        private System.Windows.Forms.TextBox txt_System_Background_File;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSpecialDiagnosticAnalysis;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox checkBoxIgnoreHalfLives;
        private System.Windows.Forms.CheckBox checkBoxSubtractInternalBackground;
    }
}
