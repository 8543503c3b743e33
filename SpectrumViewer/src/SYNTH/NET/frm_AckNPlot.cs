/*
 * Dialog form showing read-only acknowledgement text from resources; its load handler does
 * nothing.
 */
using System;
using System.Windows.Forms;

namespace SYNTH.NET
{
    public partial class frm_AckNPlot : Form
    {
        public frm_AckNPlot()
        {
            InitializeComponent();
        }

        private void frm_AckNPlot_Load(object sender, EventArgs e)
        {
        }
    }
}
