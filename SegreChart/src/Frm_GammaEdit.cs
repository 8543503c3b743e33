/*
 * A dialog that edits one row at a time of a DataView shared through static properties. It either
 * adds one new row or steps through existing rows. Load sets the title and controls from
 * Frm_Options.RadMode. In add mode it appends a row with AddNew; otherwise loadData shows the row
 * at Index. Accept checks the energy first, then the branching ratio, and only then writes the
 * fields and sets NewData. Closing discards an added row that was never accepted and turns editing
 * permissions off again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SegreChart
{
	/// <summary>
	/// Summary description for Frm_GammaEdit.
	/// </summary>
	public class Frm_GammaEdit : Form
	{
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private MainMenu mainMenu1;
		private Button cmd_Cancel;
		private Button cmd_Accept;
		private Button cmd_Next;
		private Button cmd_Previous;
		private TextBox txt_Branch;
		private TextBox txt_Energy;
		private CheckBox flag_A;
		private CheckBox flag_K;
		private RadioButton flag_D;
		private RadioButton flag_S;
		private RadioButton flag_5;
		private RadioButton flag_X;
		private RadioButton flag_G;
		private MenuItem menuItemAdd;
		private MenuItem menuItemDelete;
		private MenuItem menuItemMultiply;
		private MenuItem menuItemEdit;
		private TextBox txt_Reference;
		private Label label10;
		private IContainer components;
		/// <summary>
		/// Position in TargetDV of the row being shown or edited; being static, it is shared by
		/// every instance of the form.
		/// </summary>
		private static int index;
		/// <summary>
		/// Reset to false on each Load and set true only after Accept writes a row; Closing reads
		/// it to decide whether to discard the added row.
		/// </summary>
		private static bool newData = false;
		private static DataView targetDV;
		/// <summary>
		/// "ADD" selects add mode; any other value, including null, gives edit mode.
		/// </summary>
		private static string instanceMode = null;

		string lf   = Environment.NewLine;
		/// <summary>
		/// Backspace and space are let through both key filters so the user can still delete and
		/// pad the text.
		/// </summary>
		char bkSp  = Convert.ToChar(8);
		char space = Convert.ToChar(32);
		/// <summary>
		/// Taken from the current culture, so the key filters accept ',' or '.' to match what
		/// Convert.ToSingle parses.
		/// </summary>
		char decSep = Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

		public Frm_GammaEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public static int Index
		{
			get{return index;}  
			set{ index = value; }
		}

		public static bool NewData
		{
			get{return newData;}  
			set{ newData = value; }
		}

		public static DataView TargetDV
		{
			get{return targetDV;}  
			set{ targetDV = value; }
		}

		public static string Instance_Mode
		{
			get{return instanceMode;}  
			set{ instanceMode = value; }
		}



		#region Event Handlers

		private void MenuItemAdd_Click(object sender, EventArgs e)
		{
		
		}

		private void MenuItemDelete_Click(object sender, EventArgs e)
		{
		
		}

		private void MenuItemMultiply_Click(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Moves back one row and then sets the navigation buttons. loadData only disables buttons
		/// at the ends, so this handler must re-enable them. With three rows, going from 1 to 0
		/// leaves Next enabled and Previous disabled.
		/// </summary>
		private void Cmd_Previous_Click(object sender, EventArgs e)
		{
			Index--;
			loadData();
			if (Index == 0)
			{
				cmd_Next.Enabled = true;
				cmd_Previous.Enabled = false;
			}
			else if (Index == TargetDV.Count - 1)
			{
				cmd_Next.Enabled = false;
				cmd_Previous.Enabled = true;
			}
			else
			{
				cmd_Next.Enabled = true;
				cmd_Previous.Enabled = true;
			}
		}

		/// <summary>
		/// Same as the Previous handler but steps forward. With three rows, going from 1 to 2
		/// disables Next and enables Previous.
		/// </summary>
		private void Cmd_Next_Click(object sender, EventArgs e)
		{
			Index++;
			loadData();
			if (Index == 0)
			{
				cmd_Next.Enabled = true;
				cmd_Previous.Enabled = false;
			}
			else if (Index == TargetDV.Count - 1)
			{
				cmd_Next.Enabled = false;
				cmd_Previous.Enabled = true;
			}
			else
			{
				cmd_Next.Enabled = true;
				cmd_Previous.Enabled = true;
			}
		}


		/// <summary>
		/// Validation stops at the first failure. A bad or rejected energy clears that box and the
		/// ratio is never read. Values of zero or below are refused outright. Values above 10000
		/// for energy, or above 1 for the ratio, need a Yes to go on.
		/// </summary>
		private void Cmd_Accept_Click(object sender, EventArgs e)
		{
			bool	facceptable = true;		// initialize flag
			float	fvalue;
			DialogResult if_ok;

			try
			{
				fvalue = Convert.ToSingle(txt_Energy.Text);
				if (fvalue <= 0f)
				{
					facceptable = false;
					MessageBox.Show(  "Invalid Energy value" );
				}
				else if (fvalue > 10000f)
				{
					if_ok = MessageBox.Show("The Energy is Very large" + lf +
											"Are you sure this is correct?",
						"", MessageBoxButtons.YesNo);
					if (if_ok == DialogResult.No)  facceptable = false;
				}
			}
			catch
			{
				facceptable = false;
				MessageBox.Show(  "Invalid Energy value" );
			}

			if (!facceptable)
			{
				txt_Energy.Text = "";
			}
			else
			{
				//
				//  Read branching ratio
				//
				try
				{
					fvalue = Convert.ToSingle(txt_Branch.Text);
					if (fvalue <= 0f)
					{
						facceptable = false;
						MessageBox.Show(  "Invalid BranchingRatio value" );
					}
					else if (fvalue > 1.0f)
					{
						if_ok = MessageBox.Show("The BranchingRatio is > 1" + lf +
												"Are you sure this is correct?",
							"", MessageBoxButtons.YesNo);
						if (if_ok == DialogResult.No)  facceptable = false;
					}
				}
				catch
				{
					facceptable = false;
					MessageBox.Show(  "Invalid BranchingRatio value" );
				}

				if (!facceptable)
				{
					txt_Branch.Text = "";
				}
				else
				{
					//
					//  Move to DataView and stuff
					//
					if (Instance_Mode == "ADD")
					{
						// The row added by AddNew in Load is the last row of the view, so with
						// five rows it gets Index 4 and SortIndex 5.
						Index = TargetDV.Count - 1;
						TargetDV[Index].BeginEdit();
						TargetDV[Index]["ZA"]			 = Utils.TextToiZA(Frm_Target.CurrentNuclide);
						TargetDV[Index]["Ag1"]			 = 0;
						TargetDV[Index]["Ag2"]			 = 0;
						TargetDV[Index]["SortIndex"]	 = Index + 1;
						TargetDV[Index]["EnergyIndex"]	 = 0;
						TargetDV[Index]["IsotopeIndex"]	 = 0;
					}
					else
						TargetDV[Index].BeginEdit();

					TargetDV[Index]["Energy"]		 = Convert.ToSingle(txt_Energy.Text);
					TargetDV[Index]["BranchingRatio"]= Convert.ToSingle(txt_Branch.Text);
					TargetDV[Index]["Reference"]= txt_Reference.Text.Trim();
					// f1 to f5 act as one choice. f1 is the default, and each checked radio button
					// clears f1 and sets its own column, so Gamma-Ray leaves f1 true.
					TargetDV[Index]["f1"] = true;
					TargetDV[Index]["f2"] = false;
					TargetDV[Index]["f3"] = false;
					TargetDV[Index]["f4"] = false;
					TargetDV[Index]["f5"] = false;
					if (flag_X.Checked)  {TargetDV[Index]["f1"] = false;TargetDV[Index]["f2"] = true;}
					if (flag_5.Checked)  {TargetDV[Index]["f1"] = false;TargetDV[Index]["f3"] = true;}
					if (flag_S.Checked)  {TargetDV[Index]["f1"] = false;TargetDV[Index]["f4"] = true;}
					if (flag_D.Checked)  {TargetDV[Index]["f1"] = false;TargetDV[Index]["f5"] = true;}
					TargetDV[Index]["f6"] = flag_K.Checked;
					TargetDV[Index]["f7"] = flag_A.Checked;
					TargetDV[Index]["f8"] = false;
					TargetDV[Index].EndEdit();
					NewData = true;
					// In edit mode the form stays open so the user can go on to other rows.
					if (Instance_Mode == "ADD")  Close();
				}
			}
		}

		private void Cmd_Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Input Validation

		/// <summary>
		/// Only digits, the decimal separator, space and backspace get through; other keys are
		/// marked handled and dropped.
		/// </summary>
		private void Txt_Energy_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( !Char.IsDigit(e.KeyChar) &&	e.KeyChar != decSep	&& e.KeyChar != space && e.KeyChar != bkSp)
				e.Handled = true;
		}

		/// <summary>
		/// Also allows e, E and '-' so that exponent forms like those written by loadData can be
		/// typed back in.
		/// </summary>
		private void Txt_Branch_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( !char.IsDigit(e.KeyChar)
				&& e.KeyChar != decSep
				&& e.KeyChar != 'e' && e.KeyChar != 'E'
				&& e.KeyChar != '-'
				&& e.KeyChar != space
				&& e.KeyChar != bkSp)
				e.Handled = true;
		}
		#endregion

		#region Form Init

		/// <summary>
		/// Photon flags are enabled only in GAMMA mode; in add mode the navigation buttons and Edit
		/// menu are disabled because there is just the one new row.
		/// </summary>
		private void Frm_GammaEdit_Load(object sender, EventArgs e)
		{
			NewData = false;
			groupBox1.Text = (string)Tag;
			if (Instance_Mode == "ADD")
			{
				if (Frm_Options.RadMode == CONST.RadMode.ALPHA)
				{
					Text = "Add New Alpha";
					groupBox2.Enabled = false;
				}
				else if (Frm_Options.RadMode == CONST.RadMode.BETA)
				{
					Text = "Add New Beta";
					groupBox2.Enabled = false;
				}
				else if (Frm_Options.RadMode == CONST.RadMode.GAMMA)
				{
					Text = "Add New Gamma Ray";
					groupBox2.Enabled = true;
				}
				// DataView.AddNew throws unless AllowNew is set first.
				TargetDV.AllowNew = true;			// allow new row
				cmd_Previous.Enabled = false;
				cmd_Next.Enabled = false;
				menuItemEdit.Enabled = false;
				TargetDV.AddNew();
			}
			else
			{
				if (Frm_Options.RadMode == CONST.RadMode.ALPHA)
				{
					Text = "Edit Alpha";
					menuItemAdd.Text = "Add a new Alpha";
					menuItemDelete.Text = "Delete this Alpha";
					groupBox2.Enabled = false;
				}
				else if (Frm_Options.RadMode == CONST.RadMode.BETA)
				{
					Text = "Edit Beta";
					menuItemAdd.Text = "Add a new Beta";
					menuItemDelete.Text = "Delete this Beta";
					groupBox2.Enabled = false;
				}
				else if (Frm_Options.RadMode == CONST.RadMode.GAMMA)
				{
					Text = "Edit Gamma Ray";
					menuItemAdd.Text = "Add a new Gamma ray";
					menuItemDelete.Text = "Delete this Gamma ray";
					groupBox2.Enabled = true;
				}
				TargetDV.AllowEdit = true;			// allow edit
				cmd_Previous.Enabled = true;
				cmd_Next.Enabled = true;
				menuItemEdit.Enabled = true;
				loadData();
			}
		}

		/// <summary>
		/// Runs on every close, whether from Cancel, from Accept in add mode or from the window
		/// frame.
		/// </summary>
		private void Frm_GammaEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//
			//  Close down
			//
			if (Instance_Mode == "ADD" && !NewData)
				TargetDV[TargetDV.Count - 1].CancelEdit();	// drop the unfilled new row
			TargetDV.AllowEdit = false;			// rest before closing
			TargetDV.AllowNew = false;			// rest before closing
		}

		/// <summary>
		/// Fills the controls from row Index.
		/// </summary>
		private void loadData()
		{
			int		nrow = Index;
			string	strtext = "";

			// Energy is shown at full precision, right-aligned in eight characters, e.g. 661.657
			// becomes " 661.657 ".
			txt_Energy.Text = Convert.ToSingle(TargetDV[nrow]["Energy"]).ToString("R").PadLeft(8) + " ";

			// Ratios are shown at full precision; very small ones appear in exponent form,
			// e.g. 2.5E-07.
			strtext = strtext + " " + Convert.ToSingle(TargetDV[nrow]["BranchingRatio"]).ToString("R").PadLeft(9) + " ";
			// strtext starts empty, so the box shows a space, the ratio padded to nine characters,
			// and a trailing space.
			txt_Branch.Text = strtext;
			txt_Reference.Text = Convert.ToString(TargetDV[nrow]["Reference"]);

			// This only disables buttons at the ends; callers that move Index re-enable them.
			if (Index == 0) cmd_Previous.Enabled = false;
			if (Index == TargetDV.Count - 1) cmd_Next.Enabled = false;

			// Checkboxes are cleared first so their state from the previous row does not carry
			// over.
			flag_K.Checked = false;
			flag_A.Checked = false;

			// Radio buttons are only ever checked here. Checking one clears the others in
			// groupBox2, but a row with none of f1 to f5 true keeps the previous row's choice.
			if (!Convert.IsDBNull(TargetDV[nrow]["f1"]))
				if (Convert.ToBoolean(TargetDV[nrow]["f1"]))
					flag_G.Checked = true;
			if (!Convert.IsDBNull(TargetDV[nrow]["f2"]))
				if (Convert.ToBoolean(TargetDV[nrow]["f2"]))
					flag_X.Checked = true;
			if (!Convert.IsDBNull(TargetDV[nrow]["f3"]))
				if (Convert.ToBoolean(TargetDV[nrow]["f3"]))
					flag_5.Checked = true;
			if (!Convert.IsDBNull(TargetDV[nrow]["f4"]))
				if (Convert.ToBoolean(TargetDV[nrow]["f4"]))
					flag_S.Checked = true;
			if (!Convert.IsDBNull(TargetDV[nrow]["f5"]))
				if (Convert.ToBoolean(TargetDV[nrow]["f5"]))
					flag_D.Checked = true;
			if (!Convert.IsDBNull(TargetDV[nrow]["f6"]))
				if (Convert.ToBoolean(TargetDV[nrow]["f6"]))
					flag_K.Checked = true;
			if (!Convert.IsDBNull(TargetDV[nrow]["f7"]))
				if (Convert.ToBoolean(TargetDV[nrow]["f7"]))
					flag_A.Checked = true;

		}
		#endregion
		#region Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when called with disposing true.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_GammaEdit));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txt_Reference = new System.Windows.Forms.TextBox();
			this.cmd_Cancel = new System.Windows.Forms.Button();
			this.cmd_Accept = new System.Windows.Forms.Button();
			this.cmd_Next = new System.Windows.Forms.Button();
			this.cmd_Previous = new System.Windows.Forms.Button();
			this.txt_Branch = new System.Windows.Forms.TextBox();
			this.txt_Energy = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.flag_A = new System.Windows.Forms.CheckBox();
			this.flag_K = new System.Windows.Forms.CheckBox();
			this.flag_D = new System.Windows.Forms.RadioButton();
			this.flag_S = new System.Windows.Forms.RadioButton();
			this.flag_5 = new System.Windows.Forms.RadioButton();
			this.flag_X = new System.Windows.Forms.RadioButton();
			this.flag_G = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItemMultiply = new System.Windows.Forms.MenuItem();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txt_Reference);
			this.groupBox1.Controls.Add(this.cmd_Cancel);
			this.groupBox1.Controls.Add(this.cmd_Accept);
			this.groupBox1.Controls.Add(this.cmd_Next);
			this.groupBox1.Controls.Add(this.cmd_Previous);
			this.groupBox1.Controls.Add(this.txt_Branch);
			this.groupBox1.Controls.Add(this.txt_Energy);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(424, 240);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Nuclide";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(24, 96);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 9;
			this.label10.Text = "Reference to Data Source";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txt_Reference
			// 
			this.txt_Reference.Location = new System.Drawing.Point(24, 112);
			this.txt_Reference.MaxLength = 64;
			this.txt_Reference.Name = "txt_Reference";
			this.txt_Reference.Size = new System.Drawing.Size(184, 20);
			this.txt_Reference.TabIndex = 8;
			// 
			// cmd_Cancel
			// 
			this.cmd_Cancel.Location = new System.Drawing.Point(120, 192);
			this.cmd_Cancel.Name = "cmd_Cancel";
			this.cmd_Cancel.Size = new System.Drawing.Size(88, 32);
			this.cmd_Cancel.TabIndex = 7;
			this.cmd_Cancel.Text = "Cancel";
			this.cmd_Cancel.Click += new System.EventHandler(this.Cmd_Cancel_Click);
			// 
			// cmd_Accept
			// 
			this.cmd_Accept.Location = new System.Drawing.Point(24, 192);
			this.cmd_Accept.Name = "cmd_Accept";
			this.cmd_Accept.Size = new System.Drawing.Size(88, 32);
			this.cmd_Accept.TabIndex = 6;
			this.cmd_Accept.Text = "Accept";
			this.cmd_Accept.Click += new System.EventHandler(this.Cmd_Accept_Click);
			// 
			// cmd_Next
			// 
			this.cmd_Next.Location = new System.Drawing.Point(120, 152);
			this.cmd_Next.Name = "cmd_Next";
			this.cmd_Next.Size = new System.Drawing.Size(88, 24);
			this.cmd_Next.TabIndex = 5;
			this.cmd_Next.Text = "Next  >>";
			this.cmd_Next.Click += new System.EventHandler(this.Cmd_Next_Click);
			// 
			// cmd_Previous
			// 
			this.cmd_Previous.Location = new System.Drawing.Point(24, 152);
			this.cmd_Previous.Name = "cmd_Previous";
			this.cmd_Previous.Size = new System.Drawing.Size(88, 24);
			this.cmd_Previous.TabIndex = 4;
			this.cmd_Previous.Text = "<<  Previous";
			this.cmd_Previous.Click += new System.EventHandler(this.Cmd_Previous_Click);
			// 
			// txt_Branch
			// 
			this.txt_Branch.Location = new System.Drawing.Point(120, 56);
			this.txt_Branch.Name = "txt_Branch";
			this.txt_Branch.Size = new System.Drawing.Size(88, 20);
			this.txt_Branch.TabIndex = 3;
			this.txt_Branch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Branch_KeyPress);
			// 
			// txt_Energy
			// 
			this.txt_Energy.Location = new System.Drawing.Point(24, 56);
			this.txt_Energy.Name = "txt_Energy";
			this.txt_Energy.Size = new System.Drawing.Size(88, 20);
			this.txt_Energy.TabIndex = 2;
			this.txt_Energy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Energy_KeyPress);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.flag_A);
			this.groupBox2.Controls.Add(this.flag_K);
			this.groupBox2.Controls.Add(this.flag_D);
			this.groupBox2.Controls.Add(this.flag_S);
			this.groupBox2.Controls.Add(this.flag_5);
			this.groupBox2.Controls.Add(this.flag_X);
			this.groupBox2.Controls.Add(this.flag_G);
			this.groupBox2.Location = new System.Drawing.Point(232, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(176, 208);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Photon Flags";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(128, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 16);
			this.label7.TabIndex = 13;
			this.label7.Text = "( A )";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(128, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(32, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "( K )";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(128, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.TabIndex = 11;
			this.label5.Text = "( D )";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(128, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "( S )";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(128, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "( 5 )";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(128, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "( X )";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(128, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "( G )";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// flag_A
			// 
			this.flag_A.Location = new System.Drawing.Point(16, 176);
			this.flag_A.Name = "flag_A";
			this.flag_A.Size = new System.Drawing.Size(104, 24);
			this.flag_A.TabIndex = 6;
			this.flag_A.Text = "Not in Average";
			// 
			// flag_K
			// 
			this.flag_K.Location = new System.Drawing.Point(16, 152);
			this.flag_K.Name = "flag_K";
			this.flag_K.Size = new System.Drawing.Size(104, 24);
			this.flag_K.TabIndex = 5;
			this.flag_K.Text = "Key Line";
			// 
			// flag_D
			// 
			this.flag_D.Location = new System.Drawing.Point(16, 120);
			this.flag_D.Name = "flag_D";
			this.flag_D.Size = new System.Drawing.Size(104, 24);
			this.flag_D.TabIndex = 4;
			this.flag_D.Text = "Double-Escape";
			// 
			// flag_S
			// 
			this.flag_S.Location = new System.Drawing.Point(16, 96);
			this.flag_S.Name = "flag_S";
			this.flag_S.Size = new System.Drawing.Size(104, 24);
			this.flag_S.TabIndex = 3;
			this.flag_S.Text = "Single-Escape";
			// 
			// flag_5
			// 
			this.flag_5.Location = new System.Drawing.Point(16, 72);
			this.flag_5.Name = "flag_5";
			this.flag_5.Size = new System.Drawing.Size(104, 24);
			this.flag_5.TabIndex = 2;
			this.flag_5.Text = "511";
			// 
			// flag_X
			// 
			this.flag_X.Location = new System.Drawing.Point(16, 48);
			this.flag_X.Name = "flag_X";
			this.flag_X.Size = new System.Drawing.Size(104, 24);
			this.flag_X.TabIndex = 1;
			this.flag_X.Text = "X-Ray";
			// 
			// flag_G
			// 
			this.flag_G.Checked = true;
			this.flag_G.Location = new System.Drawing.Point(16, 24);
			this.flag_G.Name = "flag_G";
			this.flag_G.Size = new System.Drawing.Size(104, 24);
			this.flag_G.TabIndex = 0;
			this.flag_G.TabStop = true;
			this.flag_G.Text = "Gamma-Ray";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(24, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 32);
			this.label8.TabIndex = 0;
			this.label8.Text = @"Energy                 (keV)";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(120, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 32);
			this.label9.TabIndex = 0;
			this.label9.Text = "  Branch                0  <  Br  <=  1";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemEdit});
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 0;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemAdd,
																						 this.menuItemDelete,
																						 this.menuItemMultiply});
			this.menuItemEdit.Text = "Edit";
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Shortcut = System.Windows.Forms.Shortcut.ShiftIns;
			this.menuItemAdd.Text = "Add a new Gamma ray";
			this.menuItemAdd.Visible = false;
			this.menuItemAdd.Click += new System.EventHandler(this.MenuItemAdd_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Index = 1;
			this.menuItemDelete.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
			this.menuItemDelete.Text = "Delete this Gamma ray";
			this.menuItemDelete.Visible = false;
			this.menuItemDelete.Click += new System.EventHandler(this.MenuItemDelete_Click);
			// 
			// menuItemMultiply
			// 
			this.menuItemMultiply.Enabled = false;
			this.menuItemMultiply.Index = 2;
			this.menuItemMultiply.Text = "Multiply All Br\'s By a Constant";
			this.menuItemMultiply.Click += new System.EventHandler(this.MenuItemMultiply_Click);
			// 
			// Frm_GammaEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(438, 252);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "frm_GammaEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Gamma Ray";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_GammaEdit_Closing);
			this.Load += new System.EventHandler(this.Frm_GammaEdit_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
