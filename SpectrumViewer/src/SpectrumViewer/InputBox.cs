/*
 * Asks for one number in a fixed dialog and passes the outcome back through the static
 * InputBoxResult class instead of a return value. The caller sets InputBoxResult.Normalize before
 * showing the form to choose between a plain prompt and a normalize panel. In that panel the
 * preset buttons write ±1.0 or ±the default value into the text box, and the Add/Subtract pair
 * keeps the sign of the text matching the mode.
 */
using System;
using System.Windows.Forms;

namespace SpectrumViewer

{
    public class InputBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is a static copy of the parsed default value, used by the live-time preset.
        /// </summary>
        private static double liveTimeRatio;
        private TextBox textBoxInput;
        private Label labelPrompt;
        private Button buttonOK;
        private Button buttonCancel;
        private GroupBox groupBoxNormalize;
        private RadioButton radioButtonUserDefined;
        private RadioButton radioButtonRatioByLiveTime;
        private RadioButton radioButtonUseAsIs;
        private GroupBox groupBox2;
        private RadioButton radioButtonSubtract;
        private RadioButton radioButtonAdd;
        private System.Windows.Forms.CheckBox checkBoxAllowNegativeValues;
        private System.ComponentModel.IContainer components = null;

        public InputBox(string prompt, string title, string defaultValue)
        {
            InitializeComponent();

            // Closing from the title bar leaves the code at Ignore, which tells that case apart
            // from OK and Cancel.
            InputBoxResult.ReturnCode = DialogResult.Ignore;
            InputBoxResult.Text = String.Empty;
            labelPrompt.Text = prompt;
            textBoxInput.Text = defaultValue;
            // defaultValue must parse as a double, or double.Parse throws before the dialog opens.
            liveTimeRatio = double.Parse(defaultValue);
            this.Text = title;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears Text but leaves AllowNegative at whatever value it held before.
            InputBoxResult.ReturnCode = DialogResult.Cancel;
            InputBoxResult.Text = string.Empty;
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            InputBoxResult.ReturnCode = DialogResult.OK;
            InputBoxResult.Text = textBoxInput.Text;
            InputBoxResult.AllowNegative = checkBoxAllowNegativeValues.Checked;
            Close();
        }

        /// <summary>
        /// Accepts control characters (code below 32, such as backspace) and any character in s.
        /// Only typed keys pass through this check, not text set from code.
        /// </summary>
        internal static bool VetKeyStroke(string s, char key)
        {
            if (Convert.ToInt32(key) < 32) return true;
            if (s.IndexOf(key) >= 0) return true;
            return false;
        }

        private void textBoxInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            if (!VetKeyStroke("0123456789.-", key))
                    e.Handled = true;
        }
        private void InputBox_Load(object sender, EventArgs e)
        {
            if (InputBoxResult.Normalize)
            {
                groupBoxNormalize.Show();
                labelPrompt.Hide();
            }
            else
            {
                groupBoxNormalize.Hide();
                labelPrompt.Show();
            }
        }

        /// <summary>
        /// The three preset buttons share this handler. Switching buttons raises CheckedChanged on
        /// both the old and the new button, so the body reads only the current state and writes the
        /// same text each time. Example: with liveTimeRatio 0.5 and Subtract chosen, the live-time
        /// preset writes -0.5.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonUseAsIs.Checked)
            {
                textBoxInput.Text = radioButtonAdd.Checked ? "1.0" : "-1.0";
            }
            else if (radioButtonRatioByLiveTime.Checked)
            {
                textBoxInput.Text = radioButtonAdd.Checked? 
                    liveTimeRatio.ToString() :
                    (-1 * liveTimeRatio).ToString();
            }
            else
            {
                // User defined... don't do anything
            }
        }

        /// <summary>
        /// This also covers Subtract, because unchecking Add raises this event. Add turns a
        /// negative value positive and disables the negative-values box. Subtract turns a positive
        /// value negative (2.5 becomes -2.5) and enables the box. Zero and text that does not parse
        /// are left unchanged.
        /// </summary>
        private void radioButtonAdd_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAdd.Checked)
            {
                checkBoxAllowNegativeValues.Enabled = false;
                double d;
                if(double.TryParse(textBoxInput.Text, out d) && d < 0)
                {
                    textBoxInput.Text = (-1 * d).ToString();
                }
            }
            else
            {
                checkBoxAllowNegativeValues.Enabled = true;
                double d;
                if(double.TryParse(textBoxInput.Text, out d) && d > 0)
                {
                    textBoxInput.Text = (-1 * d).ToString();
                }
            }
        }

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
            this.textBoxInput = new TextBox();
            this.labelPrompt = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxNormalize = new GroupBox();
            this.radioButtonUserDefined = new RadioButton();
            this.radioButtonRatioByLiveTime = new RadioButton();
            this.radioButtonUseAsIs = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.radioButtonSubtract = new RadioButton();
            this.radioButtonAdd = new RadioButton();
            this.checkBoxAllowNegativeValues = new System.Windows.Forms.CheckBox();
            this.groupBoxNormalize.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxInput
            // 
            this.textBoxInput.Location = new System.Drawing.Point(-1, 169);
            this.textBoxInput.Name = "textBoxInput";
            this.textBoxInput.Size = new System.Drawing.Size(401, 20);
            this.textBoxInput.TabIndex = 0;
            this.textBoxInput.KeyPress += new KeyPressEventHandler(this.textBoxInput_KeyPress);
            // 
            // labelPrompt
            // 
            this.labelPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrompt.Location = new System.Drawing.Point(10, 10);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(313, 151);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = "Prompt Goes Here";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(331, 18);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(59, 24);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(331, 74);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(58, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxNormalize
            // 
            this.groupBoxNormalize.Controls.Add(this.radioButtonUserDefined);
            this.groupBoxNormalize.Controls.Add(this.radioButtonRatioByLiveTime);
            this.groupBoxNormalize.Controls.Add(this.radioButtonUseAsIs);
            this.groupBoxNormalize.Controls.Add(this.groupBox2);
            this.groupBoxNormalize.Location = new System.Drawing.Point(12, 12);
            this.groupBoxNormalize.Name = "groupBoxNormalize";
            this.groupBoxNormalize.Size = new System.Drawing.Size(310, 151);
            this.groupBoxNormalize.TabIndex = 3;
            this.groupBoxNormalize.TabStop = false;
            // 
            // radioButtonUserDefined
            // 
            this.radioButtonUserDefined.AutoSize = true;
            this.radioButtonUserDefined.Location = new System.Drawing.Point(16, 109);
            this.radioButtonUserDefined.Name = "radioButtonUserDefined";
            this.radioButtonUserDefined.Size = new System.Drawing.Size(117, 17);
            this.radioButtonUserDefined.TabIndex = 3;
            this.radioButtonUserDefined.Text = "User Defined Value";
            this.radioButtonUserDefined.UseVisualStyleBackColor = true;
            this.radioButtonUserDefined.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonRatioByLiveTime
            // 
            this.radioButtonRatioByLiveTime.AutoSize = true;
            this.radioButtonRatioByLiveTime.Checked = true;
            this.radioButtonRatioByLiveTime.Location = new System.Drawing.Point(16, 69);
            this.radioButtonRatioByLiveTime.Name = "radioButtonRatioByLiveTime";
            this.radioButtonRatioByLiveTime.Size = new System.Drawing.Size(114, 17);
            this.radioButtonRatioByLiveTime.TabIndex = 2;
            this.radioButtonRatioByLiveTime.TabStop = true;
            this.radioButtonRatioByLiveTime.Text = "Ratio By Live Time";
            this.radioButtonRatioByLiveTime.UseVisualStyleBackColor = true;
            this.radioButtonRatioByLiveTime.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonUseAsIs
            // 
            this.radioButtonUseAsIs.AutoSize = true;
            this.radioButtonUseAsIs.Location = new System.Drawing.Point(16, 29);
            this.radioButtonUseAsIs.Name = "radioButtonUseAsIs";
            this.radioButtonUseAsIs.Size = new System.Drawing.Size(70, 17);
            this.radioButtonUseAsIs.TabIndex = 1;
            this.radioButtonUseAsIs.Text = "Use As Is";
            this.radioButtonUseAsIs.UseVisualStyleBackColor = true;
            this.radioButtonUseAsIs.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonSubtract);
            this.groupBox2.Controls.Add(this.radioButtonAdd);
            this.groupBox2.Controls.Add(this.checkBoxAllowNegativeValues);
            this.groupBox2.Location = new System.Drawing.Point(150, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 122);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Mode ";
            // 
            // radioButtonSubtract
            // 
            this.radioButtonSubtract.AutoSize = true;
            this.radioButtonSubtract.Location = new System.Drawing.Point(18, 58);
            this.radioButtonSubtract.Name = "radioButtonSubtract";
            this.radioButtonSubtract.Size = new System.Drawing.Size(65, 17);
            this.radioButtonSubtract.TabIndex = 2;
            this.radioButtonSubtract.Text = "Subtract";
            this.radioButtonSubtract.UseVisualStyleBackColor = true;
            // 
            // radioButtonAdd
            // 
            this.radioButtonAdd.AutoSize = true;
            this.radioButtonAdd.Checked = true;
            this.radioButtonAdd.Location = new System.Drawing.Point(18, 23);
            this.radioButtonAdd.Name = "radioButtonAdd";
            this.radioButtonAdd.Size = new System.Drawing.Size(44, 17);
            this.radioButtonAdd.TabIndex = 1;
            this.radioButtonAdd.TabStop = true;
            this.radioButtonAdd.Text = "Add";
            this.radioButtonAdd.UseVisualStyleBackColor = true;
            this.radioButtonAdd.CheckedChanged += new EventHandler(this.radioButtonAdd_CheckedChanged);
            // 
            // checkBoxAllowNegativeValues
            // 
            this.checkBoxAllowNegativeValues.AutoSize = true;
            this.checkBoxAllowNegativeValues.Location = new System.Drawing.Point(18, 90);
            this.checkBoxAllowNegativeValues.Name = "checkBoxAllowNegativeValues";
            this.checkBoxAllowNegativeValues.Size = new System.Drawing.Size(129, 17);
            this.checkBoxAllowNegativeValues.TabIndex = 0;
            this.checkBoxAllowNegativeValues.Text = "Allow negative values";
            this.checkBoxAllowNegativeValues.UseVisualStyleBackColor = true;
            // 
            // InputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 192);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.groupBoxNormalize);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxInput);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.Text = "Title";
            this.Load += new EventHandler(this.InputBox_Load);
            this.groupBoxNormalize.ResumeLayout(false);
            this.groupBoxNormalize.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    // Class to keep the result of the dialog
    internal static class InputBoxResult
    {
        /// <summary>
        /// These fields are static, so values stay from one dialog to the next until they are
        /// overwritten.
        /// </summary>
        private static DialogResult mReturnCode;
        private static String mText;
        /// <summary>
        /// InputBox_Load reads this flag, so it must be set before the form is shown.
        /// </summary>
        private static bool m_Normalize = false;
        private static bool m_AllowNegative = false;
        public static DialogResult ReturnCode
        {
            get { return mReturnCode; }
            set { mReturnCode = value;}
        }

        public static string Text
        {
            get { return mText; }
            set { mText = value;}
        }

        public static bool Normalize
        {
            get { return m_Normalize; }
            set { m_Normalize = value; }
        }
        public static bool AllowNegative
        {
            get { return m_AllowNegative; }
            set { m_AllowNegative = value; }
        }
    }
}
