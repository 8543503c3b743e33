namespace SpectrumViewer
{
    partial class frm_ColorPicker
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.labelPlotBackground = new System.Windows.Forms.Label();
            this.labelPrimaryLine = new System.Windows.Forms.Label();
            this.labelBackgroundLine = new System.Windows.Forms.Label();
            this.labelReferenceLine = new System.Windows.Forms.Label();
            this.cmd_Return = new System.Windows.Forms.Button();
            this.numericUpDownPrimary = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBackground = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownReference = new System.Windows.Forms.NumericUpDown();
            this.buttonDefaultColors = new System.Windows.Forms.Button();
            this.label_PrimaryPeaks = new System.Windows.Forms.Label();
            this.plotBackground = new System.Windows.Forms.Panel();
            this.referenceLine = new System.Windows.Forms.Panel();
            this.backgroundLine = new System.Windows.Forms.Panel();
            this.primaryLine = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.peaksLine = new System.Windows.Forms.Panel();
            this.majorGridLine = new System.Windows.Forms.Panel();
            this.labelGridLine = new System.Windows.Forms.Label();
            this.labelMinorGridLine = new System.Windows.Forms.Label();
            this.minorGridLine = new System.Windows.Forms.Panel();
            this.numericUpDownPeaks = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMajorGridLines = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinorGridLines = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrimary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMajorGridLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinorGridLines)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPlotBackground
            // 
            this.labelPlotBackground.AutoSize = true;
            this.labelPlotBackground.Location = new System.Drawing.Point(23, 33);
            this.labelPlotBackground.Name = "labelPlotBackground";
            this.labelPlotBackground.Size = new System.Drawing.Size(86, 13);
            this.labelPlotBackground.TabIndex = 0;
            this.labelPlotBackground.Text = "Plot Background";
            this.labelPlotBackground.Click += new System.EventHandler(this.labelPlotBackground_Click);
            // 
            // labelPrimaryLine
            // 
            this.labelPrimaryLine.AutoSize = true;
            this.labelPrimaryLine.Location = new System.Drawing.Point(23, 66);
            this.labelPrimaryLine.Name = "labelPrimaryLine";
            this.labelPrimaryLine.Size = new System.Drawing.Size(89, 13);
            this.labelPrimaryLine.TabIndex = 2;
            this.labelPrimaryLine.Text = "Primary Spectrum";
            this.labelPrimaryLine.Click += new System.EventHandler(this.labelPrimaryLine_Click);
            // 
            // labelBackgroundLine
            // 
            this.labelBackgroundLine.AutoSize = true;
            this.labelBackgroundLine.Location = new System.Drawing.Point(23, 132);
            this.labelBackgroundLine.Name = "labelBackgroundLine";
            this.labelBackgroundLine.Size = new System.Drawing.Size(113, 13);
            this.labelBackgroundLine.TabIndex = 3;
            this.labelBackgroundLine.Text = "Background Spectrum";
            this.labelBackgroundLine.Click += new System.EventHandler(this.labelBackgroundLine_Click);
            // 
            // labelReferenceLine
            // 
            this.labelReferenceLine.AutoSize = true;
            this.labelReferenceLine.Location = new System.Drawing.Point(23, 165);
            this.labelReferenceLine.Name = "labelReferenceLine";
            this.labelReferenceLine.Size = new System.Drawing.Size(105, 13);
            this.labelReferenceLine.TabIndex = 4;
            this.labelReferenceLine.Text = "Reference Spectrum";
            this.labelReferenceLine.Click += new System.EventHandler(this.labelReferenceLine_Click);
            // 
            // cmd_Return
            // 
            this.cmd_Return.Location = new System.Drawing.Point(305, 280);
            this.cmd_Return.Name = "cmd_Return";
            this.cmd_Return.Size = new System.Drawing.Size(69, 24);
            this.cmd_Return.TabIndex = 6;
            this.cmd_Return.Text = "Return";
            this.cmd_Return.UseVisualStyleBackColor = true;
            this.cmd_Return.Click += new System.EventHandler(this.cmd_Return_Click);
            // 
            // numericUpDownPrimary
            // 
            this.numericUpDownPrimary.Location = new System.Drawing.Point(403, 60);
            this.numericUpDownPrimary.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownPrimary.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPrimary.Name = "numericUpDownPrimary";
            this.numericUpDownPrimary.Size = new System.Drawing.Size(29, 20);
            this.numericUpDownPrimary.TabIndex = 7;
            this.numericUpDownPrimary.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPrimary.ValueChanged += new System.EventHandler(this.numericUpDownPrimary_ValueChanged);
            // 
            // numericUpDownBackground
            // 
            this.numericUpDownBackground.Location = new System.Drawing.Point(403, 126);
            this.numericUpDownBackground.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownBackground.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownBackground.Name = "numericUpDownBackground";
            this.numericUpDownBackground.Size = new System.Drawing.Size(29, 20);
            this.numericUpDownBackground.TabIndex = 8;
            this.numericUpDownBackground.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownBackground.ValueChanged += new System.EventHandler(this.numericUpDownBackground_ValueChanged);
            // 
            // numericUpDownReference
            // 
            this.numericUpDownReference.Location = new System.Drawing.Point(403, 159);
            this.numericUpDownReference.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownReference.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownReference.Name = "numericUpDownReference";
            this.numericUpDownReference.Size = new System.Drawing.Size(29, 20);
            this.numericUpDownReference.TabIndex = 9;
            this.numericUpDownReference.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownReference.ValueChanged += new System.EventHandler(this.numericUpDownReference_ValueChanged);
            // 
            // buttonDefaultColors
            // 
            this.buttonDefaultColors.Location = new System.Drawing.Point(26, 280);
            this.buttonDefaultColors.Name = "buttonDefaultColors";
            this.buttonDefaultColors.Size = new System.Drawing.Size(99, 23);
            this.buttonDefaultColors.TabIndex = 10;
            this.buttonDefaultColors.Text = "Default Colors";
            this.buttonDefaultColors.UseVisualStyleBackColor = true;
            this.buttonDefaultColors.Click += new System.EventHandler(this.buttonDefaultColors_Click);
            // 
            // label_PrimaryPeaks
            // 
            this.label_PrimaryPeaks.AutoSize = true;
            this.label_PrimaryPeaks.Location = new System.Drawing.Point(23, 99);
            this.label_PrimaryPeaks.Name = "label_PrimaryPeaks";
            this.label_PrimaryPeaks.Size = new System.Drawing.Size(74, 13);
            this.label_PrimaryPeaks.TabIndex = 11;
            this.label_PrimaryPeaks.Text = "Primary Peaks";
            this.label_PrimaryPeaks.Click += new System.EventHandler(this.label_PrimaryPeaks_Click);
            // 
            // plotBackground
            // 
            this.plotBackground.BackColor = System.Drawing.SystemColors.HotTrack;
            this.plotBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plotBackground.Location = new System.Drawing.Point(166, 19);
            this.plotBackground.Name = "plotBackground";
            this.plotBackground.Size = new System.Drawing.Size(208, 243);
            this.plotBackground.TabIndex = 12;
            this.plotBackground.Click += new System.EventHandler(this.plotBackground_Click);
            // 
            // referenceLine
            // 
            this.referenceLine.BackColor = System.Drawing.Color.Red;
            this.referenceLine.ForeColor = System.Drawing.Color.Red;
            this.referenceLine.Location = new System.Drawing.Point(140, 172);
            this.referenceLine.Name = "referenceLine";
            this.referenceLine.Size = new System.Drawing.Size(121, 1);
            this.referenceLine.TabIndex = 13;
            this.referenceLine.Click += new System.EventHandler(this.referenceLine_Click);
            // 
            // backgroundLine
            // 
            this.backgroundLine.BackColor = System.Drawing.Color.Lime;
            this.backgroundLine.ForeColor = System.Drawing.Color.Red;
            this.backgroundLine.Location = new System.Drawing.Point(140, 139);
            this.backgroundLine.Name = "backgroundLine";
            this.backgroundLine.Size = new System.Drawing.Size(121, 1);
            this.backgroundLine.TabIndex = 14;
            this.backgroundLine.Click += new System.EventHandler(this.backgroundLine_Click);
            // 
            // primaryLine
            // 
            this.primaryLine.BackColor = System.Drawing.SystemColors.Highlight;
            this.primaryLine.ForeColor = System.Drawing.Color.White;
            this.primaryLine.Location = new System.Drawing.Point(140, 73);
            this.primaryLine.Name = "primaryLine";
            this.primaryLine.Size = new System.Drawing.Size(121, 1);
            this.primaryLine.TabIndex = 14;
            this.primaryLine.Click += new System.EventHandler(this.primaryLine_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Black;
            this.panel5.ForeColor = System.Drawing.Color.Red;
            this.panel5.Location = new System.Drawing.Point(140, 40);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(121, 1);
            this.panel5.TabIndex = 14;
            // 
            // peaksLine
            // 
            this.peaksLine.BackColor = System.Drawing.Color.Yellow;
            this.peaksLine.ForeColor = System.Drawing.Color.Red;
            this.peaksLine.Location = new System.Drawing.Point(140, 106);
            this.peaksLine.Name = "primaryPeaksLine";
            this.peaksLine.Size = new System.Drawing.Size(121, 1);
            this.peaksLine.TabIndex = 14;
            this.peaksLine.Click += new System.EventHandler(this.primaryPeaksLine_Click);
            // 
            // majorGridLine
            // 
            this.majorGridLine.BackColor = System.Drawing.Color.LightGray;
            this.majorGridLine.ForeColor = System.Drawing.Color.Red;
            this.majorGridLine.Location = new System.Drawing.Point(140, 205);
            this.majorGridLine.Name = "majorGridLine";
            this.majorGridLine.Size = new System.Drawing.Size(121, 1);
            this.majorGridLine.TabIndex = 15;
            this.majorGridLine.Click += new System.EventHandler(this.majorGridLine_Click);
            // 
            // labelGridLine
            // 
            this.labelGridLine.AutoSize = true;
            this.labelGridLine.Location = new System.Drawing.Point(23, 198);
            this.labelGridLine.Name = "labelGridLine";
            this.labelGridLine.Size = new System.Drawing.Size(83, 13);
            this.labelGridLine.TabIndex = 16;
            this.labelGridLine.Text = "Major Grid Lines";
            this.labelGridLine.Click += new System.EventHandler(this.labelMajorGridLine_Click);
            // 
            // labelMinorGridLine
            // 
            this.labelMinorGridLine.AutoSize = true;
            this.labelMinorGridLine.Location = new System.Drawing.Point(23, 231);
            this.labelMinorGridLine.Name = "labelMinorGridLine";
            this.labelMinorGridLine.Size = new System.Drawing.Size(83, 13);
            this.labelMinorGridLine.TabIndex = 17;
            this.labelMinorGridLine.Text = "Minor Grid Lines";
            this.labelMinorGridLine.Click += new System.EventHandler(this.labelMinorGridLine_Click);
            // 
            // minorGridLine
            // 
            this.minorGridLine.BackColor = System.Drawing.Color.LightGray;
            this.minorGridLine.ForeColor = System.Drawing.Color.Red;
            this.minorGridLine.Location = new System.Drawing.Point(140, 238);
            this.minorGridLine.Name = "minorGridLine";
            this.minorGridLine.Size = new System.Drawing.Size(121, 1);
            this.minorGridLine.TabIndex = 16;
            this.minorGridLine.Click += new System.EventHandler(this.minorGridLine_Click);
            // 
            // numericUpDownPeaks
            // 
            this.numericUpDownPeaks.Location = new System.Drawing.Point(403, 93);
            this.numericUpDownPeaks.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownPeaks.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPeaks.Name = "numericUpDownPeaks";
            this.numericUpDownPeaks.Size = new System.Drawing.Size(29, 20);
            this.numericUpDownPeaks.TabIndex = 18;
            this.numericUpDownPeaks.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPeaks.ValueChanged += new System.EventHandler(this.numericUpDownPeaks_ValueChanged);
            // 
            // numericUpDownMajorGridLines
            // 
            this.numericUpDownMajorGridLines.Location = new System.Drawing.Point(403, 196);
            this.numericUpDownMajorGridLines.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownMajorGridLines.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMajorGridLines.Name = "numericUpDownMajorGridLines";
            this.numericUpDownMajorGridLines.Size = new System.Drawing.Size(29, 20);
            this.numericUpDownMajorGridLines.TabIndex = 20;
            this.numericUpDownMajorGridLines.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMajorGridLines.ValueChanged += new System.EventHandler(this.numericUpDownMajorGridLines_ValueChanged);
            // 
            // numericUpDownMinorGridLines
            // 
            this.numericUpDownMinorGridLines.Location = new System.Drawing.Point(403, 231);
            this.numericUpDownMinorGridLines.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownMinorGridLines.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMinorGridLines.Name = "numericUpDownMinorGridLines";
            this.numericUpDownMinorGridLines.Size = new System.Drawing.Size(29, 20);
            this.numericUpDownMinorGridLines.TabIndex = 21;
            this.numericUpDownMinorGridLines.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMinorGridLines.ValueChanged += new System.EventHandler(this.numericUpDownMinorGridLines_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(400, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 32);
            this.label1.TabIndex = 22;
            this.label1.Text = " Line Width";
            // 
            // frm_ColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 319);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownMinorGridLines);
            this.Controls.Add(this.numericUpDownMajorGridLines);
            this.Controls.Add(this.numericUpDownPeaks);
            this.Controls.Add(this.minorGridLine);
            this.Controls.Add(this.labelMinorGridLine);
            this.Controls.Add(this.labelGridLine);
            this.Controls.Add(this.backgroundLine);
            this.Controls.Add(this.majorGridLine);
            this.Controls.Add(this.primaryLine);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.peaksLine);
            this.Controls.Add(this.referenceLine);
            this.Controls.Add(this.plotBackground);
            this.Controls.Add(this.label_PrimaryPeaks);
            this.Controls.Add(this.buttonDefaultColors);
            this.Controls.Add(this.numericUpDownReference);
            this.Controls.Add(this.numericUpDownBackground);
            this.Controls.Add(this.numericUpDownPrimary);
            this.Controls.Add(this.cmd_Return);
            this.Controls.Add(this.labelReferenceLine);
            this.Controls.Add(this.labelBackgroundLine);
            this.Controls.Add(this.labelPrimaryLine);
            this.Controls.Add(this.labelPlotBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_ColorPicker";
            this.Text = "ColorPicker";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_ColorPicker_FormClosed);
            this.Load += new System.EventHandler(this.frm_ColorPicker_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrimary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMajorGridLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinorGridLines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label labelPlotBackground;
        private System.Windows.Forms.Label labelPrimaryLine;
        private System.Windows.Forms.Label labelBackgroundLine;
        private System.Windows.Forms.Label labelReferenceLine;
        private System.Windows.Forms.Button cmd_Return;
        private System.Windows.Forms.NumericUpDown numericUpDownPrimary;
        private System.Windows.Forms.NumericUpDown numericUpDownBackground;
        private System.Windows.Forms.NumericUpDown numericUpDownReference;
        private System.Windows.Forms.Button buttonDefaultColors;
        private System.Windows.Forms.Label label_PrimaryPeaks;
        private System.Windows.Forms.Panel plotBackground;
        private System.Windows.Forms.Panel referenceLine;
        private System.Windows.Forms.Panel backgroundLine;
        private System.Windows.Forms.Panel primaryLine;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel peaksLine;
        private System.Windows.Forms.Panel majorGridLine;
        private System.Windows.Forms.Label labelGridLine;
        private System.Windows.Forms.Label labelMinorGridLine;
        private System.Windows.Forms.Panel minorGridLine;
        private System.Windows.Forms.NumericUpDown numericUpDownPeaks;
        private System.Windows.Forms.NumericUpDown numericUpDownMajorGridLines;
        private System.Windows.Forms.NumericUpDown numericUpDownMinorGridLines;
        private System.Windows.Forms.Label label1;
    }
}
