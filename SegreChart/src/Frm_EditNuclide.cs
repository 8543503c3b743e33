/*
 * Dialog that copies the fields of the static TargetDR into its controls on Load, checks them on
 * Accept, and writes them back between BeginEdit and EndEdit. The caller sets TargetDR before
 * showing it and reads NewData afterwards. Both are static, so each new instance clears NewData
 * and edits whichever row was set last.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SegreChart
{
	/// <summary>
	/// Edits the half-life, units, uncertainty, type and nuclide flags f1 to f8 of TargetDR (a
	/// Nuclides row of the target schema). Accept writes them into TargetDR and sets NewData;
	/// Cancel leaves the row as it was.
	/// </summary>
	public class Frm_EditNuclide : Form
	{
		private static DataRow targetDR;
		private static bool newData = false;
		public static DataRow TargetDR { get { return targetDR; } set { targetDR = value; } }
		public static bool NewData { get { return newData; } set { newData = value; } }

		/// <summary>
		/// Captions for the checkboxes in order; the checkbox at index i maps to column f(i+1).
		/// </summary>
		private static readonly string[] flagNames = { "Thermal neutron", "Fast neutron", "Thermal fission", "Natural isotope",
			"Photon reaction", "Charged particle", "No MDA calculation", "Activity not in total" };

		private TextBox txt_Halflife;
		private ComboBox cmb_Units;
		private TextBox txt_Uncertainty;
		private TextBox txt_Type;
		private CheckBox[] flags = new CheckBox[8];
		private Button cmd_Accept;
		private Button cmd_Cancel;

		public Frm_EditNuclide()
		{
			InitializeComponent();
			NewData = false;
		}

		private void Frm_EditNuclide_Load(object sender, EventArgs e)
		{
			// With no row, the controls keep their empty defaults and Accept just closes.
			if (TargetDR == null) return;
			Text = "Edit Nuclide " + Convert.ToString(TargetDR["Isotope"]);
			txt_Halflife.Text = Convert.ToString(TargetDR["Halflife"]);
			int units = Convert.ToInt32(TargetDR["HalflifeUnits"]);
			// HalflifeUnits 1 to 5 map to list entries 0 to 4; for example 4 selects Days. Any
			// other value, including the schema default 0, shows Seconds, and Accept then writes
			// 1.
			cmb_Units.SelectedIndex = (units >= 1 && units <= 5) ? units - 1 : 0;
			txt_Uncertainty.Text = Convert.ToString(TargetDR["Uncertainty"]);
			txt_Type.Text = Convert.ToString(TargetDR["sType"]);
			// A DBNull flag reads as unchecked instead of making Convert.ToBoolean throw.
			for (int i = 0; i < 8; i++)
				flags[i].Checked = !Convert.IsDBNull(TargetDR["f" + (i + 1)]) && Convert.ToBoolean(TargetDR["f" + (i + 1)]);
		}

		private void Cmd_Accept_Click(object sender, EventArgs e)
		{
			if (TargetDR == null) { Close(); return; }
			float halflife, uncertainty;
			// An unparsable field or a negative half-life keeps the dialog open and writes
			// nothing. A negative uncertainty is accepted.
			if (!float.TryParse(txt_Halflife.Text, out halflife) || halflife < 0 || !float.TryParse(txt_Uncertainty.Text, out uncertainty))
			{
				MessageBox.Show("Half-life and uncertainty must be numbers (half-life not negative).", "Edit Nuclide",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The columns are committed together at EndEdit rather than one by one.
			TargetDR.BeginEdit();
			TargetDR["Halflife"] = halflife;
			TargetDR["HalflifeUnits"] = cmb_Units.SelectedIndex + 1;
			TargetDR["Uncertainty"] = uncertainty;
			TargetDR["sType"] = txt_Type.Text.Trim();
			for (int i = 0; i < 8; i++) TargetDR["f" + (i + 1)] = flags[i].Checked;
			TargetDR.EndEdit();
			NewData = true;
			Close();
		}

		private void Cmd_Cancel_Click(object sender, EventArgs e)
		{
			NewData = false;
			Close();
		}

		private void InitializeComponent()
		{
			this.txt_Halflife = new TextBox();
			this.cmb_Units = new ComboBox();
			this.txt_Uncertainty = new TextBox();
			this.txt_Type = new TextBox();
			this.cmd_Accept = new Button();
			this.cmd_Cancel = new Button();
			this.SuspendLayout();
			AddLabel("Half-life", 12);
			this.txt_Halflife.Location = new Point(110, 12);
			this.txt_Halflife.Size = new Size(90, 20);
			this.txt_Halflife.TabIndex = 0;
			this.cmb_Units.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmb_Units.Items.AddRange(new object[] { "Seconds", "Minutes", "Hours", "Days", "Years" });
			this.cmb_Units.Location = new Point(206, 12);
			this.cmb_Units.Size = new Size(80, 21);
			this.cmb_Units.TabIndex = 1;
			AddLabel("Uncertainty", 40);
			this.txt_Uncertainty.Location = new Point(110, 40);
			this.txt_Uncertainty.Size = new Size(90, 20);
			this.txt_Uncertainty.TabIndex = 2;
			AddLabel("Type", 68);
			this.txt_Type.Location = new Point(110, 68);
			this.txt_Type.Size = new Size(90, 20);
			this.txt_Type.TabIndex = 3;
			for (int i = 0; i < 8; i++)
			{
				this.flags[i] = new CheckBox();
				this.flags[i].Location = new Point(12 + (i % 2) * 140, 100 + (i / 2) * 24);
				this.flags[i].Size = new Size(136, 20);
				this.flags[i].TabIndex = 4 + i;
				this.flags[i].Text = flagNames[i];
				this.Controls.Add(this.flags[i]);
			}
			this.cmd_Accept.Location = new Point(60, 200);
			this.cmd_Accept.Size = new Size(75, 23);
			this.cmd_Accept.TabIndex = 12;
			this.cmd_Accept.Text = "Accept";
			this.cmd_Accept.Click += new EventHandler(this.Cmd_Accept_Click);
			this.cmd_Cancel.Location = new Point(160, 200);
			this.cmd_Cancel.Size = new Size(75, 23);
			this.cmd_Cancel.TabIndex = 13;
			this.cmd_Cancel.Text = "Cancel";
			this.cmd_Cancel.Click += new EventHandler(this.Cmd_Cancel_Click);
			// 
			// Frm_EditNuclide
			// 
			this.AcceptButton = this.cmd_Accept;
			this.CancelButton = this.cmd_Cancel;
			this.ClientSize = new Size(298, 235);
			this.Controls.Add(this.txt_Halflife);
			this.Controls.Add(this.cmb_Units);
			this.Controls.Add(this.txt_Uncertainty);
			this.Controls.Add(this.txt_Type);
			this.Controls.Add(this.cmd_Accept);
			this.Controls.Add(this.cmd_Cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Frm_EditNuclide";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Edit Nuclide";
			this.Load += new EventHandler(this.Frm_EditNuclide_Load);
			this.ResumeLayout(false);
		}

		private void AddLabel(string text, int top)
		{
			Label label = new Label();
			label.Location = new Point(12, top + 3);
			label.Size = new Size(92, 16);
			label.Text = text;
			this.Controls.Add(label);
		}
	}
}
