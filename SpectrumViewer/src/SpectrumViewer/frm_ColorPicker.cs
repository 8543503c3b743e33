/*
 * Edits a shared set of plot colors and integer line widths that other code reads and writes
 * through public static properties; because the backing fields are static, every instance of the
 * form and every caller see one copy. On Load each preview panel takes its color from those
 * values, its height stands for the line width, and the spinners show the same widths. Clicking a
 * panel or its label opens a color dialog seeded with the current color, and only an OK result
 * writes the pick back. Spinner changes write widths immediately, so there is no separate commit
 * step and Return only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpectrumViewer
{
    public partial class frm_ColorPicker : Form
    {
        /// <summary>
        /// The designer colors and one-pixel heights set here are placeholders that the Load
        /// handler replaces with the shared values.
        /// </summary>
        public frm_ColorPicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Plain pass-through accessors with no range or value checks, so whatever Color or int a
        /// caller assigns is stored as given.
        /// </summary>
        public static Color PlotBackgroundColor { get { return m_PlotBackgroundColor; } set { m_PlotBackgroundColor = value; } }
        public static Color PrimaryLineColor { get { return m_PrimaryLineColor; } set { m_PrimaryLineColor = value; } }
        public static Color PeaksLineColor { get { return m_PrimaryPeaksLineColor; } set { m_PrimaryPeaksLineColor = value; } }
        public static Color BackgroundLineColor { get { return m_BackgroundLineColor; } set { m_BackgroundLineColor = value; } }
        public static Color ReferenceLineColor { get { return m_ReferenceLineColor; } set { m_ReferenceLineColor = value; } }
        public static Color MajorGridLineColor { get { return m_MajorGridLineColor; } set { m_MajorGridLineColor = value; } }
        public static Color MinorGridLineColor { get { return m_MinorGridLineColor; } set { m_MinorGridLineColor = value; } }
        public static int PrimaryLineWidth { get { return m_PrimaryLineWidth; } set { m_PrimaryLineWidth = value; } }
        public static int PeaksLineWidth { get { return m_PeaksLineWidth; } set { m_PeaksLineWidth = value; } }
        public static int BackgroundLineWidth { get { return m_BackgroundLineWidth; } set { m_BackgroundLineWidth = value; } }
        public static int ReferenceLineWidth { get { return m_ReferenceLineWidth; } set { m_ReferenceLineWidth = value; } }
        public static int MajorGridLineWidth { get { return m_MajorGridLineWidth; } set { m_MajorGridLineWidth = value; } }
        public static int MinorGridLineWidth { get { return m_MinorGridLineWidth; } set { m_MinorGridLineWidth = value; } }

        /// <summary>
        /// Until something assigns them, the colors hold default(Color), which is Color.Empty, and
        /// the widths hold 0.
        /// </summary>
        private static Color m_PlotBackgroundColor;
        private static Color m_PrimaryLineColor;
        private static Color m_PrimaryPeaksLineColor;
        private static Color m_BackgroundLineColor;
        private static Color m_ReferenceLineColor;
        private static Color m_MajorGridLineColor;
        private static Color m_MinorGridLineColor;
        private static int m_PrimaryLineWidth;
        private static int m_PeaksLineWidth;
        private static int m_BackgroundLineWidth;
        private static int m_ReferenceLineWidth;
        private static int m_MajorGridLineWidth;
        private static int m_MinorGridLineWidth;

        /// <summary>
        /// Precondition: each width must already be between 1 and 5, because assigning a
        /// NumericUpDown Value outside its Minimum or Maximum throws ArgumentOutOfRangeException,
        /// and the int default of 0 fails this. When a width differs from the spinner's starting 1,
        /// setting Value raises ValueChanged, which writes the same width back to the panel and
        /// property, so the outcome is unchanged.
        /// </summary>
        private void frm_ColorPicker_Load(object sender, EventArgs e)
        {
            this.plotBackground.BackColor = PlotBackgroundColor;
            this.primaryLine.BackColor = PrimaryLineColor;
            // Panel height in pixels is the width preview; a width of 3 gives a bar three pixels
            // tall.
            this.primaryLine.Height = PrimaryLineWidth;
            this.numericUpDownPrimary.Value = PrimaryLineWidth;
            this.peaksLine.BackColor = PeaksLineColor;
            this.peaksLine.Height = PeaksLineWidth;
            this.numericUpDownPeaks.Value = PeaksLineWidth;
            this.backgroundLine.BackColor = BackgroundLineColor;
            this.backgroundLine.Height = BackgroundLineWidth;
            this.numericUpDownBackground.Value = BackgroundLineWidth;
            this.referenceLine.BackColor = ReferenceLineColor;
            this.referenceLine.Height = ReferenceLineWidth;
            this.numericUpDownReference.Value = ReferenceLineWidth;
            this.majorGridLine.BackColor = MajorGridLineColor;
            this.majorGridLine.Height = MajorGridLineWidth;
            this.numericUpDownMajorGridLines.Value = MajorGridLineWidth;
            this.minorGridLine.BackColor = MinorGridLineColor;
            this.minorGridLine.Height = MinorGridLineWidth;
            this.numericUpDownMinorGridLines.Value = MinorGridLineWidth;
        }

        private void frm_ColorPicker_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// A new dialog is built on each click and seeded with the stored color, so Cancel or
        /// closing the dialog leaves both the property and the panel untouched.
        /// </summary>
        private void plotBackground_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = PlotBackgroundColor;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The chained assignment sets the panel's BackColor and stores the same dialog
                // color in the shared property in one step.
                PlotBackgroundColor = this.plotBackground.BackColor = dlg.Color;
            }

        }

        /// <summary>
        /// Reuses the panel handler and passes the label as sender; the handler never reads sender,
        /// so the result is identical.
        /// </summary>
        private void labelPlotBackground_Click(object sender, EventArgs e)
        {
            plotBackground_Click(sender, e);
        }

        /// <summary>
        /// Same seed, show, and commit-on-OK sequence as the plot background, applied to the
        /// primary spectrum color.
        /// </summary>
        private void primaryLine_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = PrimaryLineColor;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                PrimaryLineColor = this.primaryLine.BackColor = dlg.Color;
            }

        }

        private void labelPrimaryLine_Click(object sender, EventArgs e)
        {
            primaryLine_Click(sender, e);
        }

        /// <summary>
        /// The panel field is peaksLine, but this handler name and the designer's Name string use a
        /// different form; the wiring is by delegate, so the handler still fires for peaksLine
        /// clicks.
        /// </summary>
        private void primaryPeaksLine_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = PeaksLineColor;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                PeaksLineColor = this.peaksLine.BackColor = dlg.Color;
            }
        }

        private void label_PrimaryPeaks_Click(object sender, EventArgs e)
        {
            primaryPeaksLine_Click(sender, e);
        }

        /// <summary>
        /// Same pattern for the background spectrum color and its preview bar.
        /// </summary>
        private void backgroundLine_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = BackgroundLineColor;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                BackgroundLineColor = this.backgroundLine.BackColor = dlg.Color;
            }

        }

        private void labelBackgroundLine_Click(object sender, EventArgs e)
        {
            backgroundLine_Click(sender, e);
        }

        /// <summary>
        /// Same pattern for the reference spectrum color.
        /// </summary>
        private void referenceLine_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = ReferenceLineColor;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                ReferenceLineColor = this.referenceLine.BackColor = dlg.Color;
            }

        }

        private void labelReferenceLine_Click(object sender, EventArgs e)
        {
            referenceLine_Click(sender, e);
        }

        /// <summary>
        /// Same pattern for the major grid line color.
        /// </summary>
        private void majorGridLine_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = MajorGridLineColor;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                MajorGridLineColor = this.majorGridLine.BackColor = dlg.Color;
            }

        }
        private void labelMajorGridLine_Click(object sender, EventArgs e)
        {
            majorGridLine_Click(sender, e);
        }
        /// <summary>
        /// Same pattern for the minor grid line color.
        /// </summary>
        private void minorGridLine_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = MinorGridLineColor;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                MinorGridLineColor = this.minorGridLine.BackColor = dlg.Color;
            }

        }
        private void labelMinorGridLine_Click(object sender, EventArgs e)
        {
            minorGridLine_Click(sender, e);
        }

        /// <summary>
        /// The spinner's decimal Value is cast to int, which drops any fraction; Minimum 1 and
        /// Maximum 5 keep the result in 1 to 5. The same width goes to the preview height and the
        /// shared property at once.
        /// </summary>
        private void numericUpDownPrimary_ValueChanged(object sender, EventArgs e)
        {
            PrimaryLineWidth = this.primaryLine.Height = (int)this.numericUpDownPrimary.Value;
        }

        /// <summary>
        /// Same width update for the background spectrum line.
        /// </summary>
        private void numericUpDownBackground_ValueChanged(object sender, EventArgs e)
        {
            BackgroundLineWidth = this.backgroundLine.Height = (int)this.numericUpDownBackground.Value;
        }

        /// <summary>
        /// Same width update for the reference spectrum line.
        /// </summary>
        private void numericUpDownReference_ValueChanged(object sender, EventArgs e)
        {
            ReferenceLineWidth = this.referenceLine.Height = (int)this.numericUpDownReference.Value;
        }

        /// <summary>
        /// Same width update for the peaks line.
        /// </summary>
        private void numericUpDownPeaks_ValueChanged(object sender, EventArgs e)
        {
            PeaksLineWidth = this.peaksLine.Height = (int)this.numericUpDownPeaks.Value;
        }

        /// <summary>
        /// Same width update for the major grid lines.
        /// </summary>
        private void numericUpDownMajorGridLines_ValueChanged(object sender, EventArgs e)
        {
            MajorGridLineWidth = this.majorGridLine.Height = (int)this.numericUpDownMajorGridLines.Value;
        }

        /// <summary>
        /// Same width update for the minor grid lines.
        /// </summary>
        private void numericUpDownMinorGridLines_ValueChanged(object sender, EventArgs e)
        {
            MinorGridLineWidth = this.minorGridLine.Height = (int)this.numericUpDownMinorGridLines.Value;
        }

        /// <summary>
        /// Resets only the seven colors and leaves every width as it is. Each value has alpha 255,
        /// so it is fully opaque; for example, the plot background becomes red 0, green 0, blue 64,
        /// a dark blue.
        /// </summary>
        private void buttonDefaultColors_Click(object sender, EventArgs e)
        {


            // Each line assigns the shared property first, inside the parentheses, then copies
            // that value to the preview panel so the two stay in step.
            this.plotBackground.BackColor = (PlotBackgroundColor = Color.FromArgb(255, 0, 0, 64));
            this.primaryLine.BackColor = (PrimaryLineColor = Color.FromArgb(255, 28, 244, 244));
            this.peaksLine.BackColor = (PeaksLineColor = Color.FromArgb(255, 244, 244, 24));
            this.backgroundLine.BackColor = (BackgroundLineColor = Color.FromArgb(255, 60, 90, 230));
            this.referenceLine.BackColor = (ReferenceLineColor = Color.FromArgb(255, 255, 0, 0));
            this.majorGridLine.BackColor = (MajorGridLineColor = Color.FromArgb(255, 128, 128, 128));
            this.minorGridLine.BackColor = (MinorGridLineColor = Color.FromArgb(255, 211, 211, 211));
        }

        /// <summary>
        /// Nothing is saved or returned here, because every change was already written to the
        /// shared properties when it was made.
        /// </summary>
        private void cmd_Return_Click(object sender, EventArgs e)
        {
            this.Close();
        }
     }
}
