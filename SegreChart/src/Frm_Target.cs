/*
 * Runs the target library window: one library is held in dsTgt, with Nuclides, Gammas, Alphas,
 * Betas and Header tables, and the user can add, edit, delete and reorder nuclides and their
 * lines. listBox1 lists nuclides in Nuclides row order. listBox2 lists the selected nuclide's
 * lines in dvTgt order. Retrieve rebuilds dvTgt and listBox2 after most changes, so handlers can
 * turn a list position straight into a row. Nuclides arrive by a drop from the source window
 * (CopyNuclide, then CopyTarget into dsTgt), through the add dialog, or by reading an ASCII file,
 * and they are written out by the ASCII writer. Sort mode, radiation mode and copy options live in
 * Frm_Options statics, and a trailing "*" in the title marks unsaved changes that the new, open,
 * recent and close paths check first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;

using Library_Manager;


namespace SegreChart
{
	/// <summary>
	/// Target library window.
	/// </summary>
	public class Frm_Target : System.Windows.Forms.Form
	{
		/// <summary>
		/// When true, caught exceptions are also handed to Err.HandleException. Otherwise each
		/// handler only writes a one-line warning tagged with its own name to the console. Nothing
		/// in this class assigns it after initialisation.
		/// </summary>
		bool LOUD= false;
		/// <summary>
		/// Gates the console dump of every Gammas row that BuildEnergyIndex prints after
		/// renumbering.
		/// </summary>
		bool DEBUG = false;
		/// <summary>
		/// Zero-terminated list of ZA values that a drop copies, in order. It holds either the
		/// dropped nuclide alone, or the nuclide followed by its decay chain as gathered by
		/// FindDaughters, so the first zero entry ends the list.
		/// </summary>
		int[] Daughters = new int[128];
		string lf= System.Environment.NewLine;
		/// <summary>
		/// Report text for MenuItemNuclideInfo; a new builder is created on every call, so reports
		/// never accumulate here.
		/// </summary>
		StringBuilder sb;
		/// <summary>
		/// One output window is created with this form and reused for every nuclide report. It is
		/// cleared before each use and shown modally, and this class never disposes it.
		/// </summary>
		Frm_Output frm_Output = new Frm_Output();
		/// <summary>
		/// The library being edited. Every list, view, count and report in this form reads from it,
		/// and the new-library, load and ASCII read paths replace it with a fresh data set rather
		/// than emptying it.
		/// </summary>
		DataSet dsTgt;
		/// <summary>
		/// Lines of the selected nuclide in the current sort order, rebuilt by Retrieve. Its row
		/// positions equal listBox2 item positions, which is what edit, delete and the up/down
		/// buttons index by.
		/// </summary>
		DataView dvTgt;
		/// <summary>
		/// listBox1 colour saved on DragEnter, so DragLeave and DragDrop can put it back after the
		/// drop highlight.
		/// </summary>
		System.Drawing.Color bkgcolor;

		#region ---------- MessageBox Strings ------------
		/// <summary>
		/// Path handed in from outside; Frm_Target_Load copies it into TargetLibraryFileName only
		/// when the file exists.
		/// </summary>
		static string targetCommandLineArg;
		/// <summary>
		/// Static, so it points at the most recently constructed target window; the constructor
		/// assigns it.
		/// </summary>
		static System.Windows.Forms.Form thisInstance;
		/// <summary>
		/// Read after the add-nuclide dialog closes. A value above zero is taken as the ZA to add.
		/// </summary>
		static int newNuclide;
		/// <summary>
		/// Path of the loaded or last saved library. It is set to "" after a new library or a
		/// failed load. Any path shorter than five characters makes the file dialogs open in
		/// Frm_Source.AppDataPath.
		/// </summary>
		static string targetLibraryFileName;
		/// <summary>
		/// Set by Retrieve to the Isotope text of the nuclide now shown.
		/// </summary>
		static string currentNuclide;

		public static string TargetCommandLineArg
		{
			get
			{
				return targetCommandLineArg;
			}
			set
			{
				targetCommandLineArg = value;
			}
		}  
		public static System.Windows.Forms.Form GetInstance
		{
			get
			{
				return thisInstance;
			}
			set
			{
				thisInstance = value;
			}
		}
		public static int NewNuclide 
		{
			get
			{
				return newNuclide;
			}
			set
			{
				newNuclide = value;
			}
		}
		public static string TargetLibraryFileName
		{
			get
			{
				return targetLibraryFileName;
			}
			set
			{
				targetLibraryFileName = value;
			}
		}
		public static string CurrentNuclide
		{
			get
			{
				return currentNuclide;
			}
			set
			{
				currentNuclide = value;
			}
		}
        #endregion -- MessageBoxes --

		#region ---------- Designer generated code ------------
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemTarget;
		private System.Windows.Forms.MenuItem menuItemEdit2;
		private System.Windows.Forms.MenuItem menuItemOptions;
		private System.Windows.Forms.MenuItem menuItemRecentTargets;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem22;

		private System.Windows.Forms.Label lbl_Uncertainty;
		private System.Windows.Forms.Label lbl_NuclideType;
		private System.Windows.Forms.Label lbl_HlifeUnits;
		private System.Windows.Forms.Label lbl_Hlife;
		private System.Windows.Forms.Button cmd_Dn;
		private System.Windows.Forms.Button cmd_Up;
		private System.Windows.Forms.MenuItem menuItemOpenTarget;
		private System.Windows.Forms.MenuItem menuItemSaveTarget;
		private System.Windows.Forms.MenuItem menuItemPageSetup;
		private System.Windows.Forms.MenuItem menuItemPrint;
		private System.Windows.Forms.MenuItem menuItemLibraryInfo;
		private System.Windows.Forms.MenuItem menuItemNuclideInfo;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.MenuItem menuItemAddNuclide;
		private System.Windows.Forms.MenuItem menuItemEditNuclide;
		private System.Windows.Forms.MenuItem menuItemDeleteNuclide;
		private System.Windows.Forms.MenuItem menuItemAddGamma;
		private System.Windows.Forms.MenuItem menuItemEditGamma;
		private System.Windows.Forms.MenuItem menuItemDeleteGamma;
		private System.Windows.Forms.MenuItem menuItemSortEnergy;
		private System.Windows.Forms.MenuItem menuItemSortBranch;
		private System.Windows.Forms.MenuItem menuItemOptionView;
		private System.Windows.Forms.MenuItem menuItemOptionCopy;
		private System.Windows.Forms.MenuItem menuItemOptionLibMan;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem menuItemNewTargetLibrary;
		private System.Windows.Forms.MenuItem menuItemRecentTarget1;
		private System.Windows.Forms.MenuItem menuItemRecentTarget2;
		private System.Windows.Forms.MenuItem menuItemRecentTarget3;
		private System.Windows.Forms.MenuItem menuItemRecentTarget4;
		private System.Windows.Forms.MenuItem menuItemRecentTarget5;
		private System.Windows.Forms.MenuItem menuItemResort;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem menuItemEditIsotope;
		private System.Windows.Forms.MenuItem menuItemDeleteIsotope;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemAddIsotope;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemIsotopeInfo;
		/// <summary>
		/// The nine most recent library paths, newest first; only the first five are shown as menu
		/// items. It is static, so all instances share it, and entries stay null until
		/// UpdateRecentFileItems fills them.
		/// </summary>
		internal static string[] recentTargetNames = new string[9];
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton ButtonBranch;
		private System.Windows.Forms.RadioButton ButtonEnergy;
		private System.Windows.Forms.RadioButton ButtonIndex;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemSaveAsASCII;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;

		#endregion -- Designer generated code --

		#region -- constructors destructors --

		/// <summary>
		/// After the designer setup, registers this window as GetInstance and empties both lists;
		/// the library itself is created later in Frm_Target_Load.
		/// </summary>
		public Frm_Target()
		{
			InitializeComponent();

			GetInstance = this;
			listBox1.Items.Clear();
			listBox2.Items.Clear();
		}
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion -- constructors destructors --

		/// <summary>
		/// Each options handler sets the page Frm_Options opens on and then runs
		/// CheckTargetOptions, which also applies the chosen settings to this window.
		/// </summary>
		private void MenuItemOptionView_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 0;
				CheckTargetOptions();
			}
			catch(Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("menuItemOptionView-W- "+ex.Message);
			}	
		}

		private void MenuItemOptionCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 1;
				CheckTargetOptions();
			}
			catch(Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("menuItemOptionCopy-W- "+ex.Message);
			}	
		}
		/// <summary>
		/// Opens the options dialog on page 2.
		/// </summary>
		private void MenuItemOptionSegre_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 2;
				CheckTargetOptions();
			}
			catch(Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("menuItemOptionSegre-W- "+ex.Message);
			}	
		}
		/// <summary>
		/// Opens the options dialog on page 2, like the handler above.
		/// </summary>
		private void MenuItemOptionLibMan_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 2;
				CheckTargetOptions();
			}
			catch(Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("menuItemOptionLibMan-W- "+ex.Message);
			}	
		}
        
		/// <summary>
		/// Shows the options dialog modally and disposes it, then reads the static results back.
		/// ThinTarget sets the width, RadMode picks the line-type wording, and Retrieve redraws the
		/// current nuclide in the possibly new mode and sort.
		/// </summary>
		private void CheckTargetOptions()
		{
			try
			{
				Frm_Options rtg = new Frm_Options();
				ScreenUtils.SetScreen(rtg);
				rtg.ShowDialog();
				rtg.Dispose();
				// 144 leaves room for little more than the nuclide list group (x 8 to 128),
				// because the details group starts at x 136. 400 brings back the full width the
				// designer lays out (client area 390).
				if(Frm_Options.ThinTarget)
					this.Width = 144;
				else
					this.Width = 400;

				// The same Edit-menu items serve gammas, betas and alphas, so only their captions
				// change with the radiation mode. A mode other than these three leaves the
				// captions as they were.
				if(Frm_Options.RadMode == CONST.RadMode.GAMMA)
				{
					this.groupBox4.Text = "Gammas";
					menuItemAddGamma.Text  = "Add Gamma Ray...";
					menuItemEditGamma.Text = "Edit Gamma Ray...";
					menuItemDeleteGamma.Text = "Delete Gamma Ray";
					menuItemResort.Text = "Resort Gammas by";
				}
				else if(Frm_Options.RadMode == CONST.RadMode.BETA)
				{
					this.groupBox4.Text = "Betas";
					menuItemAddGamma.Text  = "Add Beta...";
					menuItemEditGamma.Text = "Edit Beta...";
					menuItemDeleteGamma.Text = "Delete Beta";
					menuItemResort.Text = "Resort Betas by";
				}
				else if(Frm_Options.RadMode == CONST.RadMode.ALPHA)	
				{
					this.groupBox4.Text = "Alphas";
					menuItemAddGamma.Text  = "Add Alpha...";
					menuItemEditGamma.Text = "Edit Alpha...";
					menuItemDeleteGamma.Text = "Delete Alpha";
					menuItemResort.Text = "Resort Alphas by";
				}
				// Retrieve has its own try, so a failed refresh is reported separately and does
				// not undo the width and caption changes above.
				try
				{
					Retrieve();
				}
				catch (Exception ex)
				{
					if(LOUD)
						Err.HandleException(this.Name, ex);
					Console.WriteLine("checkTargetOptions-W- "+ex.Message);
				}
			}
			catch(Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("checkTargetOptions-W- "+ex.Message);
			}
		}

		/// <summary>
		/// Adds an empty nuclide: the add dialog supplies a ZA through NewNuclide, and a one-row
		/// data set in target schema is built and passed through CopyTarget. The list is then
		/// rebuilt, which moves the selection to the first nuclide.
		/// </summary>
		private void MenuItemAddNuclide_Click(object sender, System.EventArgs e)
		{
			// Check to see if "Nuclide Already Exists and Add
			Frm_AddNuclide AddNuclide= new Frm_AddNuclide();
			ScreenUtils.SetScreen(AddNuclide);
			AddNuclide.ShowDialog();
			AddNuclide.Dispose();

			// Zero or less means the dialog produced no nuclide, so nothing happens.
			if(NewNuclide > 0)
			{
				DataRow[] TargetRow;

				// Check for duplicate
				TargetRow = dsTgt.Tables["Nuclides"].Select("ZA = "+NewNuclide);
				if(TargetRow.GetLength(0)>0)
				{
					System.Windows.Forms.MessageBox.Show("The selected 'new' nuclide is already in the Library",
						"Add Nuclide",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
					// Create dsSrc
					DataSet dsSrc = Database.MakeNewTargetDataSet();
					DataRow TargetDR = dsSrc.Tables["Nuclides"].NewRow();
					TargetDR["Isotope"] = Utils.ZAtoElementName(NewNuclide);
					TargetDR["ZA"] = NewNuclide;
					// Splits ZA by CONST.ZoffSet. For ZA = q*ZoffSet + r, Z is the integer
					// quotient q and A is the remainder r.
					TargetDR["Z"] = NewNuclide/CONST.ZoffSet;
					TargetDR["A"] = NewNuclide-(NewNuclide/CONST.ZoffSet)*CONST.ZoffSet;
					// Placeholder values: zero half-life in units index 1, type 0, uncertainty 1
					// and every flag false. The user fills in real values later through Edit
					// Nuclide.
					TargetDR["Halflife"] = 0;
					TargetDR["HalflifeUnits"] = 1;
					TargetDR["Type"] = 0;
					TargetDR["sType"] = "";
					TargetDR["Uncertainty"] = 1;
					TargetDR["F1"] = false;
					TargetDR["F2"] = false;
					TargetDR["F3"] = false;
					TargetDR["F4"] = false;
					TargetDR["F5"] = false;
					TargetDR["F6"] = false;
					TargetDR["F7"] = false;
					TargetDR["F8"] = false;
					dsSrc.Tables["Nuclides"].Rows.Add(TargetDR);
                    // Counts of 0,0,0 make CopyTarget copy only the nuclide row, because the
                    // temporary set has no lines. It returns false if that row cannot be added to
                    // dsTgt.
                    bool stat = CopyTarget(ref dsSrc, 0, 0, 0);
                    try { dsSrc.Dispose(); }
                    catch(Exception ex)
                    {
                        if(LOUD)
                            Err.HandleException(this.Name, ex);
                        Console.WriteLine("AddNuclide-W- " + ex.Message);
                    }
					// Copy to Target and Update ListBox & DataView
                    if (stat)
					{
						UpdateHeader();
						// AcceptChanges commits every pending row in dsTgt. Unsaved state is
						// tracked only by the "*" in the title, not by row states.
						if(dsTgt.HasChanges())
						{
							dsTgt.AcceptChanges();
							if(!this.Text.Contains("*"))
								this.Text += "*";
						}

						// listBox1 is always refilled in Nuclides row order so that its index
						// doubles as the row index. Setting SelectedIndex after a clear fires
						// SelectedIndexChanged, which already calls Retrieve; the explicit call
						// then runs it again.
						listBox1.Items.Clear();
						foreach(DataRow dr in dsTgt.Tables["Nuclides"].Rows)
							listBox1.Items.Add(Convert.ToString(dr["Isotope"]));
						if(listBox1.Items.Count>0)
						{
							listBox1.SelectedIndex = 0;
							Retrieve();
						}
						else
							listBox2.Items.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Opens the edit dialog on the selected nuclide row and, if the dialog reports new data,
		/// copies its fields back into that row. The title is marked and the display refreshed when
		/// Nuclides shows pending changes.
		/// </summary>
		private void MenuItemEditNuclide_Click(object sender, System.EventArgs e)
		{
			int ErrCount = 0;
			int LastErr = -2;
			// This may raise a System Exception when invoked from double click in listBox1 
			// I think this is due to focus. The try catch block handles it.
			try
			{
				// Check Index
				int i= listBox1.SelectedIndex;
				if(i<0) return;
				// Show Edit One Nuclide
				DataRow TargetDR = dsTgt.Tables["Nuclides"].Rows[i];
				// The row reaches the dialog through a static property, and its result comes back
				// the same way through NewData and TargetDR.
				Frm_EditNuclide.TargetDR = TargetDR;
				Frm_EditNuclide EditNuclide = new Frm_EditNuclide();
				ScreenUtils.SetScreen(EditNuclide);
				EditNuclide.ShowDialog();
				EditNuclide.Dispose();
				// Edit nuclide passed
				if(Frm_EditNuclide.NewData)
				{
					// Update HalfLife and Units and Update ListBox
					dsTgt.Tables["Nuclides"].Rows[i]["Halflife"] = Frm_EditNuclide.TargetDR["Halflife"];
					dsTgt.Tables["Nuclides"].Rows[i]["HalflifeUnits"] = Frm_EditNuclide.TargetDR["HalflifeUnits"];
					dsTgt.Tables["Nuclides"].Rows[i]["Uncertainty"] = Frm_EditNuclide.TargetDR["Uncertainty"];
					dsTgt.Tables["Nuclides"].Rows[i]["Type"] = Frm_EditNuclide.TargetDR["Type"];
					dsTgt.Tables["Nuclides"].Rows[i]["sType"] = Frm_EditNuclide.TargetDR["sType"];
					dsTgt.Tables["Nuclides"].Rows[i]["D1"] = Frm_EditNuclide.TargetDR["D1"];
					dsTgt.Tables["Nuclides"].Rows[i]["BR1"] = Frm_EditNuclide.TargetDR["BR1"];
					dsTgt.Tables["Nuclides"].Rows[i]["D2"] = Frm_EditNuclide.TargetDR["D2"];
					dsTgt.Tables["Nuclides"].Rows[i]["BR2"] = Frm_EditNuclide.TargetDR["BR2"];
					dsTgt.Tables["Nuclides"].Rows[i]["D3"] = Frm_EditNuclide.TargetDR["D3"];
					dsTgt.Tables["Nuclides"].Rows[i]["BR3"] = Frm_EditNuclide.TargetDR["BR3"];
					dsTgt.Tables["Nuclides"].Rows[i]["P1"] = Frm_EditNuclide.TargetDR["P1"];
					dsTgt.Tables["Nuclides"].Rows[i]["P2"] = Frm_EditNuclide.TargetDR["P2"];
					dsTgt.Tables["Nuclides"].Rows[i]["P3"] = Frm_EditNuclide.TargetDR["P3"];
					dsTgt.Tables["Nuclides"].Rows[i]["f1"] = Frm_EditNuclide.TargetDR["f1"];
					dsTgt.Tables["Nuclides"].Rows[i]["f2"] = Frm_EditNuclide.TargetDR["f2"];
					dsTgt.Tables["Nuclides"].Rows[i]["f3"] = Frm_EditNuclide.TargetDR["f3"];
					dsTgt.Tables["Nuclides"].Rows[i]["f4"] = Frm_EditNuclide.TargetDR["f4"];
					dsTgt.Tables["Nuclides"].Rows[i]["f5"] = Frm_EditNuclide.TargetDR["f5"];
					dsTgt.Tables["Nuclides"].Rows[i]["f6"] = Frm_EditNuclide.TargetDR["f6"];
					dsTgt.Tables["Nuclides"].Rows[i]["f7"] = Frm_EditNuclide.TargetDR["f7"];
					dsTgt.Tables["Nuclides"].Rows[i]["f8"] = Frm_EditNuclide.TargetDR["f8"];
					dsTgt.Tables["Nuclides"].Rows[i]["f9"] = Frm_EditNuclide.TargetDR["f9"];
					dsTgt.Tables["Nuclides"].Rows[i]["f10"] = Frm_EditNuclide.TargetDR["f10"];
					dsTgt.Tables["Nuclides"].Rows[i]["f11"] = Frm_EditNuclide.TargetDR["f11"];
					dsTgt.Tables["Nuclides"].Rows[i]["f12"] = Frm_EditNuclide.TargetDR["f12"];
					dsTgt.Tables["Nuclides"].Rows[i]["f13"] = Frm_EditNuclide.TargetDR["f13"];
					dsTgt.Tables["Nuclides"].Rows[i]["f14"] = Frm_EditNuclide.TargetDR["f14"];
					dsTgt.Tables["Nuclides"].Rows[i]["f15"] = Frm_EditNuclide.TargetDR["f15"];
					dsTgt.Tables["Nuclides"].Rows[i]["f16"] = Frm_EditNuclide.TargetDR["f16"];
					dsTgt.Tables["Nuclides"].Rows[i]["DecayFactor"] = Frm_EditNuclide.TargetDR["DecayFactor"];
					dsTgt.Tables["Nuclides"].Rows[i]["Reference"] = Frm_EditNuclide.TargetDR["Reference"];
					try
					{
						// Counts pending added, modified or deleted Nuclides rows. The header,
						// display and title marker are updated only when the count is positive; -1
						// and 0 skip them.
						if(CountTargetDataBaseChanges("Nuclides")>0)
						{
							UpdateHeader();
							Retrieve();
							if(!this.Text.Contains("*"))
								this.Text += "*";
						}
					}
					catch (Exception ex)
					{
						if(ErrCount != LastErr)
						{
							if(LOUD)
								Err.HandleException(this.Name, ex);
							Console.WriteLine("menuItemEditNuclide-W- "+ex.Message);
						}
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Deletes the selected nuclide and all of its lines after a Yes confirmation. The ZA is
		/// parsed from the list text rather than read from the row.
		/// </summary>
		private void MenuItemDeleteNuclide_Click(object sender, System.EventArgs e)
		{
			// Delete from Target dataSet
			if(listBox1.SelectedIndex < 0)
				return;
			// TextToiZA turns the displayed Isotope text back into a ZA, so the list text must
			// stay in the form ZAtoElementName produces.
			int ZA = Utils.TextToiZA(listBox1.Text);
			DialogResult result = MessageBox.Show("Are you sure you want to delete this nuclide and all of it's lines", "Delete Nuclide", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result == DialogResult.Yes)
			{
				DeleteNuclide(ZA, listBox1.SelectedIndex);	// Calls Retrieve which sets the pointer properly !
				if(!this.Text.Contains("*"))
					this.Text += "*";
			}
		}

		/// <summary>
		/// Opens the line editor in ADD mode on the current dvTgt. When it reports new data, the
		/// view is rebuilt, the header time stamp updated and the title marked.
		/// </summary>
		private void MenuItemAddGamma_Click(object sender, System.EventArgs e)
		{
			// Instantiate frmGammaEdit to show the data record
			Frm_GammaEdit.Instance_Mode = "ADD";
			// The editor works on this view, which Retrieve filtered to the selected nuclide, so
			// added lines belong to the nuclide shown.
			Frm_GammaEdit.TargetDV = dvTgt;
			Frm_GammaEdit GammaEdit = new Frm_GammaEdit();
			ScreenUtils.SetScreen(GammaEdit);
			// groupBox2.Text holds the Isotope name, because Retrieve sets it to the selected
			// nuclide.
			GammaEdit.Tag = groupBox2.Text;
			GammaEdit.ShowDialog();
			GammaEdit.Dispose();
			if(Frm_GammaEdit.NewData)
			{
				dvTgt = Frm_GammaEdit.TargetDV;
				Retrieve();
				UpdateHeader();
				if(!this.Text.Contains("*"))
					this.Text += "*";
			}
		}
        
		/// <summary>
		/// Double-clicking a line opens the same editor as Edit in the menu.
		/// </summary>
		private void listBox2_DoubleClick(object sender, System.EventArgs e)
		{
			MenuItemEditGamma_Click(sender, e);	
		}

		/// <summary>
		/// Edits one line. Frm_GammaEdit.Index is the listBox2 position, which is the same position
		/// in dvTgt; with several lines selected, SelectedIndex gives the lowest.
		/// </summary>
		private void MenuItemEditGamma_Click(object sender, System.EventArgs e)
		{
			if(listBox2.SelectedIndex < 0)
			{
				DialogResult result;
				result = MessageBox.Show("No item Selected"); 
			}
			else
			{
				// Instantiate frmGammaEdit to show the data record
				Frm_GammaEdit.Instance_Mode = "EDIT";
				Frm_GammaEdit.Index = listBox2.SelectedIndex;
				Frm_GammaEdit.TargetDV = dvTgt;
				Frm_GammaEdit GammaEdit = new Frm_GammaEdit();
				ScreenUtils.SetScreen(GammaEdit);
				GammaEdit.Tag = groupBox2.Text;
				GammaEdit.ShowDialog();
				GammaEdit.Dispose();
				if(Frm_GammaEdit.NewData)
				{
					dvTgt = Frm_GammaEdit.TargetDV;
					this.Retrieve();
					UpdateHeader();
					if(!this.Text.Contains("*"))
						this.Text += "*";
				}
			}
		}

		/// <summary>
		/// Deletes every selected line after a confirmation, then renumbers SortIndex so the
		/// remaining lines of the nuclide stay consecutive.
		/// </summary>
		private void MenuItemDeleteGamma_Click(object sender, System.EventArgs e)
		{
			if(listBox2.SelectedIndices.Count<=0)
			{
				DialogResult result;
				result = MessageBox.Show("No line(s) Selected"); 
			}
			else
			{
				// Allows delete of multiple lines 
				DialogResult result;
				result = MessageBox.Show("Delete The Selected Line(s) ?", "", MessageBoxButtons.YesNo);
				if(result == DialogResult.Yes)
				{
					dvTgt.AllowDelete=true;
					dvTgt.AllowEdit=true;
					// bD holds one mark per list position; it records the selection before the
					// loop below changes it.
					int[] bD = new int[listBox2.Items.Count];
					int j=0;
					for(;j<bD.GetUpperBound(0);j++) bD[j]=0;
					// Set bD = 1 for all selected items
					foreach(object lbindex in listBox2.SelectedIndices)
					{
						j = (int)lbindex;
						bD[j] = 1;
					}
					// Deselect all lines
					j=0;
					for(;j<listBox2.Items.Count;j++)
						listBox2.SetSelected(j, false);

					// Works from the highest position down: deleting a row removes it from dvTgt
					// and shifts only later rows, and those were handled already. Example:
					// selecting positions 1 and 3 of five lines with SortIndex 1..5 deletes 4
					// (then 5 becomes 4), then deletes 2 (then 3 and 4 become 2 and 3), leaving
					// 1,2,3.
					for(int i=bD.GetUpperBound(0); i>=0; i--)
					{
						if(bD[i] !=0)
						{
							// Selecting just item i makes listBox2.SelectedIndex equal i, which is
							// then used as the dvTgt position.
							listBox2.SetSelected(i, true);
							// Hold the index
							int oldSortIndex = Convert.ToInt32(dvTgt[listBox2.SelectedIndex]["SortIndex"]);
							// Remove the line
							dvTgt[listBox2.SelectedIndex].Delete();
							// Deselect
							listBox2.SetSelected(i, false);
							// Resort to fill hole
							for(int k=0; k<dvTgt.Count; k++)
							{
								// Every remaining line above the deleted SortIndex moves down by
								// one to close the gap. This keeps the indices consecutive for the
								// up/down swapping.
								int testSort = Convert.ToInt32(dvTgt[k]["SortIndex"]);
								if(testSort > oldSortIndex)
								{
									dvTgt[k].BeginEdit();
									dvTgt[k]["SortIndex"] = testSort-1;
									dvTgt[k].EndEdit();
								}
							}
						}
					}
					// Retrieve and Update 
					Retrieve();
					// Retrieve runs first and UpdateHeader second, so the list reflects the
					// deletions before the header time stamp is written.
					UpdateHeader();
					if(!this.Text.Contains("*"))
						this.Text += "*";
				}
			}
		}

		/// <summary>
		/// Menu sorts reuse the radio button handlers and then check the matching button, so the
		/// toolbar and the menu agree.
		/// </summary>
		private void MenuItemSortEnergy_Click(object sender, System.EventArgs e)
		{
			Cmd_Energy_Click(sender, e);
			ButtonEnergy.Checked = true;
		}

		private void MenuItemSortBranch_Click(object sender, System.EventArgs e)
		{
			Cmd_Branch_Click(sender, e);
			ButtonBranch.Checked = true;
		}

        /// <summary>
        /// Lets the user pick a .txt library and loads it. On success the path is pushed onto the
        /// recent list; on failure LoadTargetDataBase has already reset the title and path.
        /// </summary>
        private void MenuItemOpenASCIITarget_Click(object sender, System.EventArgs e)
        {
            // A Yes answer returns without opening, leaving the modified library in place; any
            // other answer goes on to the open dialog.
            if (this.Text.Contains("*"))
            {
                DialogResult result;
                result = MessageBox.Show("Do you want to save your work?", "The data library has been modified!",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    return;
                }
            }


            this.openFileDialog1.FileName = string.Empty;
            this.openFileDialog1.Title = "Open an ASCII Target Library";
            this.openFileDialog1.Filter = "Data Libraries (*.txt)|*.txt";
            // Paths shorter than five characters, including "" after New, fall back to
            // Frm_Source.AppDataPath; otherwise the dialog opens in the folder of the current
            // library.
            this.openFileDialog1.InitialDirectory = (TargetLibraryFileName.Length < 5 ? Frm_Source.AppDataPath : Path.GetDirectoryName(TargetLibraryFileName));

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (LoadTargetDataBase(this.openFileDialog1.FileName, false))
                {
                    UpdateRecentFileItems();
                }
            }
        }

		/// <summary>
		/// Replaces the library with an empty target data set and blanks every display. The title
		/// is reset without "*", and the path is cleared, so later dialogs start in
		/// Frm_Source.AppDataPath.
		/// </summary>
		private void MenuItemNewTargetLibrary_Click(object sender, System.EventArgs e)
		{
			if(this.Text.Contains("*"))
			{
				DialogResult result;
				result = MessageBox.Show("Do you want to save your work?", "The data library has been modified!",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if(result == DialogResult.Yes)
				{
					return;
				}
			}
			// A new data set object replaces the old one, and dvTgt still points at the old tables
			// until the next Retrieve.
			this.dsTgt = Database.MakeNewTargetDataSet();
			this.listBox1.Items.Clear();
			this.listBox2.Items.Clear();
			groupBox2.Text = 
			lbl_Hlife.Text = 
			lbl_HlifeUnits.Text = 
			lbl_NuclideType.Text = 
			lbl_Uncertainty.Text = string.Empty;
			this.Text = "Target Library:  New Library";
			TargetLibraryFileName = "";
		}

		private void MenuItemSaveAsASCIIbyNuclide_Click(object sender, System.EventArgs e)
		{
			MenuItemSaveAsASCIIfile(true);
		}

		private void MenuItemSaveAsASCIIbyEnergy_Click(object sender, System.EventArgs e)
		{
			MenuItemSaveAsASCIIfile(false);
		}

		/// <summary>
		/// Writes dsTgt to a chosen .txt file, either grouped by nuclide (true) or in energy order
		/// (false). On success that file becomes the current library and the title changes to its
		/// bare file name, which drops the "*" marker.
		/// </summary>
		private void MenuItemSaveAsASCIIfile(bool orderByNuclide)	
		{
			bool gotFile = false;

			saveFileDialog1.Filter = "ASCII Data Libraries (*.txt)|*.txt";
			saveFileDialog1.FileName = string.Empty;
			saveFileDialog1.Title = "Save Target Library As ASCII";
			saveFileDialog1.InitialDirectory = (TargetLibraryFileName.Length < 5 ? Frm_Source.AppDataPath : Path.GetDirectoryName(TargetLibraryFileName));

			// Repeats until a file is chosen; cancelling the dialog returns without writing
			// anything.
			while(!gotFile)
			{
				if (saveFileDialog1.ShowDialog()==DialogResult.OK)
				{
					// Any existing file of that name is deleted first, so the writer always starts
					// from a new file.
					if(File.Exists(saveFileDialog1.FileName))
						File.Delete(saveFileDialog1.FileName);
					gotFile = true;
				}
				else
				{
					return;
				}
			}

			// Renumbers EnergyIndex across all gamma rows before writing, so the file carries
			// current energy order. This also commits every pending change in dsTgt.
			BuildEnergyIndex();
			string errMsg;
			if (!Library_Manager.ASCII_IO.WriteASCIILibrary(this.dsTgt,saveFileDialog1.FileName, orderByNuclide, out errMsg))
			{
				MessageBox.Show(errMsg, "Unable to create the output file");
			}
			else
			{
				// Only a successful write changes TargetLibraryFileName; a failure shows the
				// writer's error text and keeps the old path and title.
				TargetLibraryFileName = saveFileDialog1.FileName;
				this.Text=Path.GetFileName(TargetLibraryFileName);
			}
		}

		/// <summary>
		/// Loads the library named in the clicked recent item. Its text has the form "&amp;n path",
		/// so the first two characters are dropped and the rest trimmed.
		/// </summary>
		private void MenuItemRecentTargets_Click(object sender, System.EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;
			// An item still showing only "&1" gives an empty name after Substring(2), and the
			// click does nothing.
			string sFileName = menuItem.Text.Substring(2).Trim();
			if(sFileName.Length == 0)
				return;
			if(this.Text.Contains("*"))
			{
				DialogResult result;
				result = MessageBox.Show("Do you want to save your work?", "The data library has been modified!",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if(result == DialogResult.Yes)
				{
					return;
				}
			}
			LoadTargetDataBase(sFileName, true);
		}

		/// <summary>
		/// Moves the current path to the front of recentTargetNames and shifts the entries before
		/// its old slot down by one, then refreshes the five menu captions.
		/// </summary>
		private void UpdateRecentFileItems()
		{
			//parse text
			//check if current target is in recentFiles. If so, then recentFiles get renamed but track where current file was
			if(TargetLibraryFileName.Trim() == recentTargetNames[0])
				return;  // no change
			// Example: with [A,B,C,...] and C current, check is 2, so slots 2 and 1 take B and A,
			// and slot 0 becomes C, giving [C,A,B,...]. A path not in the list shifts from the
			// last slot, and slot 8 is lost.
			int check = -1;
			for(int i = 0; i < recentTargetNames.GetLength(0); i++)
			{
				if(TargetLibraryFileName.Trim() == recentTargetNames[i])
				{
					check = i;
					break;
				}
			}
			//at this point, check is either -1 or i
			int orig;
			// check 0 cannot reach here, because a match in slot 0 already returned above; so -1
			// means not found.
			if(check > 0)
				orig = check;	//Check is TargetLibraryFileName is in recentTargetNames[1] to [size]
			else
				orig = recentTargetNames.GetUpperBound(0);	//If it is not in the list, drop the last item
			//push down        [8] is lost
			for(int i = orig; i > 0; i--)
				recentTargetNames[i] = recentTargetNames[i-1];
			//fill first item in array
			recentTargetNames[0] = TargetLibraryFileName.Trim();
			// Entries still null throw on Trim. The empty catch then leaves that caption and every
			// later one unchanged.
			try
			{
				this.menuItemRecentTarget1.Text = "&1 " + recentTargetNames[0].Trim();
				this.menuItemRecentTarget2.Text = "&2 " + recentTargetNames[1].Trim();
				this.menuItemRecentTarget3.Text = "&3 " + recentTargetNames[2].Trim();
				this.menuItemRecentTarget4.Text = "&4 " + recentTargetNames[3].Trim();
				this.menuItemRecentTarget5.Text = "&5 " + recentTargetNames[4].Trim();
			}
			catch
			{}
			//this code will populate the new five menus on a File/Open.
		}

		private void MenuItemPageSetup_Click(object sender, System.EventArgs e)
		{}

		private void MenuItemPrint_Click(object sender, System.EventArgs e)
		{		}

		/// <summary>
		/// Opens the library information dialog on dsTgt in TARGET mode; any failure is only
		/// logged.
		/// </summary>
		private void MenuItemLibraryInfo_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_LibraryInfo.DbType = "TARGET";
				Frm_LibraryInfo t_LibInfo = new Frm_LibraryInfo(dsTgt);
				ScreenUtils.SetScreen(t_LibInfo);
				t_LibInfo.ShowDialog();
				t_LibInfo.Dispose();
			}
			catch(Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("menuItemTargetInfo-W- "+ex.Message);
			}	
		}
		/// <summary>
		/// Builds a plain-text report of the library and shows it in the reused output window.
		/// PrintAll lists all nuclides and then one combined line table. Otherwise each nuclide is
		/// followed by its own lines in the current sort order.
		/// </summary>
		private void MenuItemNuclideInfo_Click(object sender, System.EventArgs e)
		{
			if(listBox1.SelectedIndex<0) return;

			string tmpStr = string.Empty;
			string mode = string.Empty;
			string oldText = string.Empty;
			// Indexed by HalflifeUnits: 1 to 5 give Secs, Mins, Hours, Days and Years. Index 0
			// holds a placeholder, and values above 5 throw.
			string [] hUnits = {"zip","Secs","Mins","Hours","Days","Years"}; 

			// The table name must match the radiation mode, because the report reads lines from
			// dsTgt.Tables[mode].
			if(Frm_Options.RadMode == CONST.RadMode.GAMMA)
				mode= "Gammas";
			else if(Frm_Options.RadMode == CONST.RadMode.BETA) 
				mode= "Betas";
			else if (Frm_Options.RadMode == CONST.RadMode.ALPHA) 
				mode= "Alphas";

			sb = new StringBuilder(); //start a new one
			sb.Append("Data from Library: "+ StrUtils.RemovePath(TargetLibraryFileName));
			sb.Append(lf);

			// Both branches print the same nuclide block. They differ in whether lines follow each
			// nuclide or come as one table at the end.
			if(Frm_Options.PrintAll)
			{
				// First Nuclides
				DataRow TargetRow = dsTgt.Tables["Nuclides"].NewRow();
				for(int j=0; j<dsTgt.Tables["Nuclides"].Rows.Count; j++)
				{
					TargetRow = dsTgt.Tables["Nuclides"].Rows[j];

					// Each nuclide header is name padded to 7, half-life with three decimals
					// padded to 8, unit name padded to 8, type padded to 9 and uncertainty with
					// two decimals padded to 7.
					tmpStr = lf + lf +
						Utils.ZAtoElementName(Convert.ToInt32(TargetRow["ZA"])).PadRight(7) +
						Convert.ToDouble(TargetRow["Halflife"]).ToString("0.000").PadLeft(8) +" "+
						Convert.ToString(hUnits[Convert.ToInt32(TargetRow["HalflifeUnits"])]).PadRight(8) +
						"Type: " + Convert.ToString(TargetRow["sType"]).PadLeft(9)+
						"   Uncertainty: " + Convert.ToDouble(TargetRow["Uncertainty"]).ToString("0.00").PadLeft(7);
					sb.Append(tmpStr+lf);

					// A zero parent ZA means none. A blank line goes before the first parent only
					// when P1 is set. The (int) casts need the column to hold Int32 exactly, or
					// they throw.
					if((int)TargetRow["P1"]==0)  tmpStr = "-"; 
					else
					{
						tmpStr = Utils.ZAtoElementName((int)TargetRow["P1"]);
						sb.Append(lf);
						sb.Append("    Parent: "+tmpStr+lf);
					}
					if((int)TargetRow["P2"]==0)  tmpStr = "-"; 
					else
					{
						tmpStr = Utils.ZAtoElementName((int)TargetRow["P2"]);
						sb.Append("    Parent: "+tmpStr+lf);
					}
					if((int)TargetRow["P3"]==0)  tmpStr = "-"; 
					else
					{
						tmpStr = Utils.ZAtoElementName((int)TargetRow["P3"]);
						sb.Append("    Parent: "+tmpStr+lf);
					}

					// Up to three daughters print with branching ratios in the form 0.000E+00; a
					// zero ZA skips that slot.
					if((int)TargetRow["D1"]!=0)
					{
						tmpStr = Utils.ZAtoElementName((int)TargetRow["D1"]);
						sb.Append(lf);
						sb.Append("  Daughter: "+tmpStr.PadRight(8)+"    Branching Ratio = "+((float)TargetRow["Br1"]).ToString("0.000E+00")+lf);
					}
					if((int)TargetRow["D2"]!=0)
					{
						tmpStr = Utils.ZAtoElementName((int)TargetRow["D2"]);
						sb.Append("  Daughter: "+tmpStr.PadRight(8)+"    Branching Ratio = "+((float)TargetRow["Br2"]).ToString("0.000E+00")+lf);
					}
					if((int)TargetRow["D3"]!=0)
					{
						tmpStr = Utils.ZAtoElementName((int)TargetRow["D3"]);
						sb.Append("  Daughter: "+tmpStr.PadRight(8)+"    Branching Ratio = "+((float)TargetRow["Br3"]).ToString("0.000E+00")+lf);
					}

					sb.Append(lf);
					sb.Append("................................... Nuclide Flags ................................"+lf); 
					sb.Append(" Thermal   Fast    Thermal  Natural   Photon   Charged      No MDA   Activity Not "+lf);
					sb.Append(" neutron  neutron  Fission  Isotope  Reaction  Particle  Calculation   In Total   "+lf);
					// Each X or blank is padded to fall under its column heading above: f1 under
					// Thermal neutron through f8 under Activity Not In Total.
					if(Convert.ToBoolean(TargetRow["f1"])) tmpStr =						"    X"; else tmpStr=						"     ";
					if(Convert.ToBoolean(TargetRow["f2"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f3"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f4"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f5"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f6"])) tmpStr = tmpStr +            "         X"; else tmpStr = tmpStr +          "          ";
					if(Convert.ToBoolean(TargetRow["f7"])) tmpStr = tmpStr +            "           X"; else tmpStr = tmpStr +          "            ";
					if(Convert.ToBoolean(TargetRow["f8"])) tmpStr = tmpStr +            "            X"; else tmpStr = tmpStr +          "             ";
					sb.Append(tmpStr+lf);
					sb.Append( "----------------------------------------------------------------------------------"+lf); 
				}

				sb.Append(lf+lf);

				sb.Append("          Energy    Branch     Sort  ........................... Photon Flags ..........................."+lf);
				sb.Append("Isotope   (keV)     Ratio     Index  Gamma  X-ray  511  Single-Esc  Double-Esc  Key-Line  Not-In-Average "+lf); 

				// Check mode for Gammas, Alphas, Betas
				string mysort="Energy, ZA, BranchingRatio DESC";      
				// Combined table across all nuclides: energy ascending, then ZA, then the largest
				// branching ratio first for equal energy and ZA.
				DataView dvDb = new DataView(dsTgt.Tables[mode], string.Empty, mysort, DataViewRowState.CurrentRows);
				for(int i=0; i<dvDb.Count; i++)
				{
					// Columns: name padded to 7, energy with two decimals padded to 9, ratio with
					// eight decimals padded to 12 and SortIndex padded to 5, then flags f1 to f7
					// under Gamma through Not-In-Average.
					tmpStr=Utils.ZAtoElementName(Convert.ToInt32(dvDb[i]["ZA"])).PadRight(7)+
						Convert.ToDouble(dvDb[i]["Energy"]).ToString("0.00").PadLeft(9)+
						Convert.ToDouble(dvDb[i]["BranchingRatio"]).ToString("0.00000000").PadLeft(12)+
						Convert.ToDouble(dvDb[i]["SortIndex"]).ToString("0").PadLeft(5);
					if(Convert.ToBoolean(dvDb[i]["f1"])) tmpStr = tmpStr+ "      X";  else tmpStr=tmpStr+"       ";
					if(Convert.ToBoolean(dvDb[i]["f2"])) tmpStr = tmpStr+ "      X";  else tmpStr=tmpStr+"       ";
					if(Convert.ToBoolean(dvDb[i]["f3"])) tmpStr = tmpStr+ "     X";   else tmpStr=tmpStr+"      ";
					if(Convert.ToBoolean(dvDb[i]["f4"])) tmpStr= tmpStr+  "       X";  else tmpStr=tmpStr+"        ";
					if(Convert.ToBoolean(dvDb[i]["f5"])) tmpStr= tmpStr+  "           X";  else tmpStr=tmpStr+"            ";
					if(Convert.ToBoolean(dvDb[i]["f6"])) tmpStr = tmpStr+ "           X";  else tmpStr=tmpStr+"            ";
					if(Convert.ToBoolean(dvDb[i]["f7"])) tmpStr=  tmpStr+ "          X";
					sb.Append(tmpStr+lf);
				}
				dvDb.Dispose();
			}
			else //Print in TargetName order only
			{
				// Set String to Resort DataView
				string mysort;      
				// Per-nuclide lines follow the window's sort choice: energy first for ENERGY,
				// otherwise largest branching ratio first. An INDEX choice therefore prints in
				// branching order here.
				if(Frm_Options.SortMode == CONST.SortFlag.ENERGY) mysort= "Energy, BranchingRatio DESC"; 
				else mysort = "BranchingRatio DESC, Energy";

				// First Nuclides
				DataRow TargetRow = dsTgt.Tables["Nuclides"].NewRow();
				for(int j=0; j<dsTgt.Tables["Nuclides"].Rows.Count; j++)
				{
					TargetRow = dsTgt.Tables["Nuclides"].Rows[j];

					tmpStr = lf + lf +
						Utils.ZAtoElementName(Convert.ToInt32(TargetRow["ZA"])).PadRight(7) +
						Convert.ToDouble(TargetRow["Halflife"]).ToString("0.000").PadLeft(8) +" "+
						Convert.ToString(hUnits[Convert.ToInt32(TargetRow["HalflifeUnits"])]).PadRight(8) +
						"Type: " + Convert.ToString(TargetRow["sType"]).PadLeft(9)+
						"   Uncertainty: " + Convert.ToDouble(TargetRow["Uncertainty"]).ToString("0.00").PadLeft(7);
					sb.Append(tmpStr+lf);

					// A failed cast here skips the rest of the parent and daughter block for this
					// nuclide, but the flags and lines still print.
					try
					{
						if((int)TargetRow["P1"]==0)  tmpStr = "-"; 
						else
						{
							tmpStr = Utils.ZAtoElementName((int)TargetRow["P1"]);
							sb.Append(lf);
							sb.Append("    Parent: "+tmpStr+lf);
						}
						if((int)TargetRow["P2"]==0)  tmpStr = "-"; 
						else
						{
							tmpStr = Utils.ZAtoElementName((int)TargetRow["P2"]);
							sb.Append("    Parent: "+tmpStr+lf);
						}
						if((int)TargetRow["P3"]==0)  tmpStr = "-"; 
						else
						{
							tmpStr = Utils.ZAtoElementName((int)TargetRow["P3"]);
							sb.Append("    Parent: "+tmpStr+lf);
						}

						if((int)TargetRow["D1"]!=0)
						{
							tmpStr = Utils.ZAtoElementName((int)TargetRow["D1"]);
							sb.Append(lf);
							sb.Append("  Daughter: "+tmpStr.PadRight(8)+"    Branching Ratio = "+((float)TargetRow["Br1"]).ToString("0.000E+00")+lf);
						}
						if((int)TargetRow["D2"]!=0)
						{
							tmpStr = Utils.ZAtoElementName((int)TargetRow["D2"]);
							sb.Append("  Daughter: "+tmpStr.PadRight(8)+"    Branching Ratio = "+((float)TargetRow["Br2"]).ToString("0.000E+00")+lf);
						}
						if((int)TargetRow["D3"]!=0)
						{
							tmpStr = Utils.ZAtoElementName((int)TargetRow["D3"]);
							sb.Append("  Daughter: "+tmpStr.PadRight(8)+"    Branching Ratio = "+((float)TargetRow["Br3"]).ToString("0.000E+00")+lf);
						}
					}
					catch
					{}

					sb.Append(lf);
					sb.Append("................................... Nuclide Flags ................................"+lf); 
					sb.Append(" Thermal   Fast    Thermal  Natural   Photon   Charged      No MDA   Activity Not "+lf);
					sb.Append(" neutron  neutron  Fission  Isotope  Reaction  Particle  Calculation   In Total   "+lf);
					if(Convert.ToBoolean(TargetRow["f1"])) tmpStr =						"    X"; else tmpStr=						"     ";
					if(Convert.ToBoolean(TargetRow["f2"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f3"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f4"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f5"])) tmpStr = tmpStr +            "        X"; else tmpStr = tmpStr +          "         ";
					if(Convert.ToBoolean(TargetRow["f6"])) tmpStr = tmpStr +            "         X"; else tmpStr = tmpStr +          "          ";
					if(Convert.ToBoolean(TargetRow["f7"])) tmpStr = tmpStr +            "           X"; else tmpStr = tmpStr +          "            ";
					if(Convert.ToBoolean(TargetRow["f8"])) tmpStr = tmpStr +            "            X"; else tmpStr = tmpStr +          "             ";
					sb.Append(tmpStr+lf);
					sb.Append( "----------------------------------------------------------------------------------"+lf); 
					sb.Append(lf+"   Energy    Branch     Sort  ........................... Photon Flags ..........................."+lf);
					sb.Append("   (keV)     Ratio     Index  Gamma  X-ray  511  Single-Esc  Double-Esc  Key-Line  Not-In-Average "+lf); 

					// The filter "ZA = n" limits the view to this nuclide, and only current rows
					// are included.
					DataView dvDb = new DataView(dsTgt.Tables[mode],"ZA = " + Convert.ToString(TargetRow["ZA"]), mysort, DataViewRowState.CurrentRows);
					for(int i=0; i<dvDb.Count; i++)
					{
						tmpStr=Convert.ToDouble(dvDb[i]["Energy"]).ToString("0.00").PadLeft(9)+
							Convert.ToDouble(dvDb[i]["BranchingRatio"]).ToString("0.00000000").PadLeft(12);
						// This branch tests each column for DBNull, so lines with empty SortIndex
						// or flags print blanks instead of throwing.
						if(!Convert.IsDBNull(dvDb[i]["SortIndex"])) tmpStr = tmpStr + Convert.ToInt32(dvDb[i]["SortIndex"]).ToString("0").PadLeft(5);
						else tmpStr = tmpStr+"     ";
						if(!Convert.IsDBNull(dvDb[i]["f1"])) { if(Convert.ToBoolean(dvDb[i]["f1"])) tmpStr = tmpStr+ "      X"; else tmpStr=tmpStr+"       "; }	else tmpStr=tmpStr+"       ";
						if(!Convert.IsDBNull(dvDb[i]["f2"])) { if(Convert.ToBoolean(dvDb[i]["f2"])) tmpStr = tmpStr+ "      X"; else tmpStr=tmpStr+"       "; }  else tmpStr=tmpStr+"       ";
						if(!Convert.IsDBNull(dvDb[i]["f3"])) { if(Convert.ToBoolean(dvDb[i]["f3"])) tmpStr = tmpStr+ "     X";  else tmpStr=tmpStr+"      "; }  else tmpStr=tmpStr+"      ";
						if(!Convert.IsDBNull(dvDb[i]["f4"])) { if(Convert.ToBoolean(dvDb[i]["f4"])) tmpStr= tmpStr+  "       X"; else tmpStr=tmpStr+"        "; }  else tmpStr=tmpStr+"        ";
						if(!Convert.IsDBNull(dvDb[i]["f5"])) { if(Convert.ToBoolean(dvDb[i]["f5"])) tmpStr= tmpStr+  "           X"; else tmpStr=tmpStr+"            "; }  else tmpStr=tmpStr+"            ";
						if(!Convert.IsDBNull(dvDb[i]["f6"])) { if(Convert.ToBoolean(dvDb[i]["f6"])) tmpStr = tmpStr+ "           X"; else tmpStr=tmpStr+"            "; }  else tmpStr=tmpStr+"            ";
						if(!Convert.IsDBNull(dvDb[i]["f7"])) { if(Convert.ToBoolean(dvDb[i]["f7"])) tmpStr=  tmpStr+ "          X"; }
						sb.Append(tmpStr+lf);
					}
					dvDb.Dispose();
					sb.Append(lf);
				}
			}
			// The window is cleared before the new text is added, because the same frm_Output
			// instance serves every report.
			try
			{
				frm_Output.ClearTextBox();
				frm_Output.RichTextBox.AppendText(sb.ToString());
				frm_Output.ShowDialog();
			}
			catch(Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("menuItemNuclideInfo-W- "+ex.Message);
			}	
		}

		/// <summary>
		/// Acts only while the title carries the "*" marker, and closes only when the user confirms
		/// discarding the changes.
		/// </summary>
		private void MenuItemClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.Text.Contains("*"))
				{
					DialogResult result;
					result = MessageBox.Show("Are you sure you want to exit without saving your work?", "The data library has been modified!",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if(result == DialogResult.Yes)
					{
						Close();
					}
					else
					{
						return;
					}
				}
			}
			catch{}
			finally{}
		}

		/// <summary>
		/// Context-menu items forward to the main-menu handlers, so both menus share one code path.
		/// </summary>
		private void MenuItemAddIsotope_Click(object sender, System.EventArgs e)
		{
			MenuItemAddNuclide_Click(sender,	e);
		}

		private void MenuItemEditIsotope_Click(object sender, System.EventArgs e)
		{
			MenuItemEditNuclide_Click(sender,	e);
		}

		private void MenuItemDeleteIsotope_Click(object sender, System.EventArgs e)
		{
			MenuItemDeleteNuclide_Click(sender,	e);
		}

		private void MenuItemIsotopeInfo_Click(object sender, System.EventArgs e)
		{
			MenuItemNuclideInfo_Click(sender,	e);
		}

		private void MenuItemAdd_Click(object sender, System.EventArgs e)
		{
			MenuItemAddGamma_Click(sender,	e);
		}

		private void MenuItemEdit_Click(object sender, System.EventArgs e)
		{
			MenuItemEditGamma_Click(sender,	e);
		}

		private void MenuItemDelete_Click(object sender, System.EventArgs e)
		{
			MenuItemDeleteGamma_Click(sender,	e);
		}

		/// <summary>
		/// Sort buttons store the choice in Frm_Options.SortMode, which Retrieve and the report
		/// read. The up/down buttons are enabled only for index order, because only there does
		/// swapping SortIndex move a line on screen.
		/// </summary>
		private void Cmd_Energy_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_Options.SortMode = CONST.SortFlag.ENERGY;
				Retrieve();
				cmd_Up.Enabled = false;
				cmd_Dn.Enabled = false;
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("cmd_Energy-W- "+ex.Message);
			}
		}

		private void Cmd_Branch_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_Options.SortMode = CONST.SortFlag.BRANCH;
				Retrieve();
				cmd_Up.Enabled = false;
				cmd_Dn.Enabled = false;
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("cmd_Branch-W- "+ex.Message);
			}
		}

		private void Cmd_Index_Click(object sender, System.EventArgs e)
		{
			try
			{
				Frm_Options.SortMode = CONST.SortFlag.SORTINDEX;
				Retrieve();
				cmd_Up.Enabled = true;
				cmd_Dn.Enabled = true;
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("cmd_Index-W- "+ex.Message);
			}
		}
        
		/// <summary>
		/// Moves the selected line one place down by swapping its SortIndex with the next line's,
		/// then redraws. Example: SortIndex 3 and 4 swap, and after Retrieve the line sits one row
		/// lower with the selection following it.
		/// </summary>
		private void Cmd_Dn_Click(object sender, System.EventArgs e)
		{
			try
			{
				int Req=listBox2.SelectedIndex;
				// Nothing to do with no selection or with the last line selected, because there is
				// no next row to swap with.
				if(Req<0 || Req==listBox2.Items.Count-1) return;
				int tmp_value = Convert.ToInt32(dvTgt[Req]["SortIndex"]);
				dvTgt.AllowEdit=true;
				// The swap uses dvTgt positions; these match listBox2 positions only while the
				// view is sorted by SortIndex, which is when the buttons are enabled.
				dvTgt.BeginInit();
				dvTgt[Req].BeginEdit();
				dvTgt[Req+1].BeginEdit();
				dvTgt[Req]["SortIndex"]		=Convert.ToInt32(dvTgt[Req+1]["SortIndex"]);
				dvTgt[Req+1]["SortIndex"]	=tmp_value;
				dvTgt[Req+1].EndEdit();
				dvTgt[Req].EndEdit();
				dvTgt.EndInit();
				// Retrieve rebuilds dvTgt in the new order, and then the selection is set to the
				// moved line's new position.
				Retrieve();
				listBox2.SelectedIndex=Req+1;
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("cmd_Dn-W- "+ex.Message);
			}
		}

		/// <summary>
		/// Mirror of Cmd_Dn_Click: swaps SortIndex with the previous line, and does nothing when
		/// the first line or no line is selected.
		/// </summary>
		private void Cmd_Up_Click(object sender, System.EventArgs e)
		{
			try
			{
				int Req=listBox2.SelectedIndex;
				if(Req<=0) return;
				int tmp_value = Convert.ToInt32(dvTgt[Req]["SortIndex"]);
				dvTgt.AllowEdit=true;
				dvTgt.BeginInit();
				dvTgt[Req].BeginEdit();
				dvTgt[Req-1].BeginEdit();
				dvTgt[Req]["SortIndex"]		=Convert.ToInt32(dvTgt[Req-1]["SortIndex"]);
				dvTgt[Req-1]["SortIndex"]	=tmp_value;
				dvTgt[Req-1].EndEdit();
				dvTgt[Req].EndEdit();
				dvTgt.EndInit();
				Retrieve();
				listBox2.SelectedIndex=Req-1;
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("cmd_Up-W- "+ex.Message);
			}
		}
        
		/// <summary>
		/// Copies one or more nuclides named by the dropped text from the source library into this
		/// one. The nuclides come from the Daughters list, each is checked against the current
		/// list, and the user may replace an existing one or stop.
		/// </summary>
		private void ListBox1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				String droppedData = string.Empty;
				// Only text data is read; any other drop leaves droppedData empty.
				if(e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text, true)) 
					droppedData = e.Data.GetData(System.Windows.Forms.DataFormats.Text).ToString().Trim(); 

				// Change back to the original background before you return or blow off the DragDrop
				listBox1.BackColor = bkgcolor;
                 
                bool addedIsotopeExists = false;
                int addedIsotopeLocation = 0;

				// With daughter copying on and a master source, the whole decay chain is gathered.
				// Otherwise the list holds just the dropped nuclide and a 0 terminator.
				if(Frm_Options.CopyDaughters && Frm_Source.IsMaster)
					FindDaughters(Utils.TextToiZA(droppedData)); 
				else
				{
					Daughters[0] = Utils.TextToiZA(droppedData);
					Daughters[1] = 0;
				}
				// The list stops at the first zero entry or at the upper bound of the array.
				for(int i=0; Daughters[i] !=0 && i<Daughters.GetUpperBound(0); i++)
				{
					addedIsotopeExists = false;
					// "Nuclide Already Exists" Add 
					string eGammaName = Utils.ZAtoElementName(Daughters[i]);
					// A space is inserted after the first hyphen of the generated name. When the
					// name has no hyphen, IndexOf gives -1 and the space goes in front.
					int p = eGammaName.IndexOf("-") ;
					droppedData=eGammaName.Insert(p+1," ");
					// Compares by ZA, not by text, so spacing differences between the list entry
					// and the built name do not matter.
					for(int j=0; j<this.listBox1.Items.Count; j++)
					{
						string selectedItem = Convert.ToString(listBox1.Items[j]);
						if(Utils.TextToiZA(selectedItem.Trim()) == Utils.TextToiZA(droppedData))
						{
							addedIsotopeExists = true;
							addedIsotopeLocation = j;
						}
					}
					// Yes removes the existing nuclide and its lines before the copy. No returns
					// at once, and the rest of the chain is not copied.
					if(addedIsotopeExists)
					{
						DialogResult result = MessageBox.Show("This nuclide is already in the library!"+lf+" Do you want to replace it?", " ", MessageBoxButtons.YesNo);
						if (result == DialogResult.Yes)
						{
							DeleteNuclide(Utils.TextToiZA(droppedData), addedIsotopeLocation);	// Calls Retrieve which sets the pointer properly !
						}
						else
							return;
					}
	
					// Each nuclide is copied and the list rebuilt before the next one, so the
					// duplicate check for later daughters sees nuclides added earlier in the same
					// drop.
					bool ok = CopyNuclide(droppedData);
					// Update ListBox & DataView
					listBox1.Items.Clear();
					foreach(DataRow dr in this.dsTgt.Tables["Nuclides"].Rows)
						listBox1.Items.Add(Convert.ToString(dr["Isotope"]));

					if(listBox1.Items.Count>0)
					{
						listBox1.SelectedIndex = 0;
						this.Retrieve();
					}
					else
						listBox2.Items.Clear();
				}
			}
			catch (Exception ex)
			{
				if(LOUD)
                    Err.HandleException(this.Name, ex);
				Console.WriteLine("listBox1_DragDrop-W- "+ex.Message);
			}
		}

		/// <summary>
		/// Saves the current colour, highlights the list, and accepts the drag as a copy only when
		/// it carries text.
		/// </summary>
		private void ListBox1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				// Set Bkground
				bkgcolor = listBox1.BackColor;
				listBox1.BackColor = System.Drawing.Color.Aqua;

				if(e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text)) 
					e.Effect = System.Windows.Forms.DragDropEffects.Copy; 
				else 
					e.Effect = System.Windows.Forms.DragDropEffects.None;
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("listBox1_DragEnter-W- "+ex.Message);
			}
		}

		private void ListBox1_DragLeave(object sender, System.EventArgs e)
		{
			// Change back to the original background 
			listBox1.BackColor = bkgcolor;
		}

		/// <summary>
		/// Changing nuclides redraws its lines, and the up/down buttons are disabled until a line
		/// is chosen.
		/// </summary>
		private void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Retrieve();
			cmd_Up.Enabled = false;
			cmd_Dn.Enabled = false;
		}

		private void ListBox1_DoubleClick(object sender, System.EventArgs e)
		{
			MenuItemEditNuclide_Click(sender, e);
		}

		/// <summary>
		/// In index order, Up is off on the first line and Down is off on the last. With one line
		/// or fewer the buttons keep their current state, and in other sort orders both are off.
		/// </summary>
		private void ListBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int n=listBox2.SelectedIndex;
			if(Frm_Options.SortMode==CONST.SortFlag.SORTINDEX)
			{
				if(listBox2.Items.Count>1)
				{
					if(n==0)
					{
						cmd_Up.Enabled = false;
						cmd_Dn.Enabled = true;
					}
					else if(n==listBox2.Items.Count-1)
					{
						cmd_Up.Enabled = true;
						cmd_Dn.Enabled = false;
					}
					else
					{
						cmd_Up.Enabled = true;
						cmd_Dn.Enabled = true;
					}		
				}
			}
			else
			{
				cmd_Up.Enabled = false;
				cmd_Dn.Enabled = false;
			}
		}

		/// <summary>
		/// Places the window, sets the sort button and the mode captions from Frm_Options, fills
		/// the recent menu, and starts with an empty library. It then loads the command-line or
		/// remembered library if that file exists.
		/// </summary>
		private void Frm_Target_Load(object sender, System.EventArgs e)
		{
			// Aligns the top with the source window and shifts right by half this window's width.
			this.Top =Frm_Source.GetInstance.Top;
			this.Left += this.Width/2;
			if(Frm_Options.SortMode==CONST.SortFlag.SORTINDEX)
				ButtonIndex.Checked = true;
			else if(Frm_Options.SortMode==CONST.SortFlag.ENERGY)
				ButtonEnergy.Checked = true;
			else
				ButtonBranch.Checked = true;

			if(Frm_Options.RadMode == CONST.RadMode.GAMMA)
			{
				groupBox4.Text	= "Gamma Rays";
				ButtonBranch.Text = "Branch (g/d)";
				menuItemAddGamma.Text  = "Add Gamma Ray...";
				menuItemEditGamma.Text = "Edit Gamma Ray...";
				menuItemDeleteGamma.Text = "Delete Gamma Ray";
				menuItemResort.Text = "Resort Gammas by";
			}
			else if(Frm_Options.RadMode == CONST.RadMode.BETA)
			{
				groupBox4.Text	= "Betas";
				ButtonBranch.Text = "Branch (b/d)";
				menuItemAddGamma.Text  = "Add Beta...";
				menuItemEditGamma.Text = "Edit Beta...";
				menuItemDeleteGamma.Text = "Delete Beta";
				menuItemResort.Text = "Resort Betas by";
			}
			else if(Frm_Options.RadMode == CONST.RadMode.ALPHA)
			{
				groupBox4.Text = "Alphas";
				ButtonBranch.Text = "Branch (a/d)";
				menuItemAddGamma.Text  = "Add Alpha...";
				menuItemEditGamma.Text = "Edit Alpha...";
				menuItemDeleteGamma.Text = "Delete Alpha";
				menuItemResort.Text = "Resort Alphas by";
			}

			//load recent target file menu items
			try
			{
				this.menuItemRecentTarget1.Text = "&1 " + recentTargetNames[0].Trim();
				this.menuItemRecentTarget2.Text = "&2 " + recentTargetNames[1].Trim();
				this.menuItemRecentTarget3.Text = "&3 " + recentTargetNames[2].Trim();
				this.menuItemRecentTarget4.Text = "&4 " + recentTargetNames[3].Trim();
				this.menuItemRecentTarget5.Text = "&5 " + recentTargetNames[4].Trim();
			}
			catch
			{}

			// An empty target data set exists before any load, so handlers that read dsTgt work
			// even when no file is opened.
			dsTgt = Database.MakeNewTargetDataSet();
			this.Text = "Target Library:  None";
            //read in low level command line on load
            if (File.Exists(TargetCommandLineArg))  
                TargetLibraryFileName = TargetCommandLineArg; 
			// The command-line path, if it exists, has just replaced TargetLibraryFileName, so it
			// wins over the remembered path.
			if (File.Exists(TargetLibraryFileName))
			{
                bool bFixup = true;
				if(!LoadTargetDataBase(TargetLibraryFileName, bFixup))
				{
					MessageBox.Show("Error loading file: \n" + TargetLibraryFileName, "Unable to load Target File"); 
				}
			}
			// Lets the source window know a target window is open; Frm_Target_Closing sets this
			// back.
			Frm_Source.TargetClosed = false;
		}

		/// <summary>
		/// When the windows are linked, the source window follows this one. Its top is aligned, and
		/// its left edge is placed so its right edge sits one border width left of this window.
		/// </summary>
		private void Frm_Target_Move(object sender, System.EventArgs e)
		{
			try
			{
				if(Frm_Options.Link)
				{
					// Example: Left 600, source width 400 and border 10 give a source Left of 600
					// - 400 - 10 = 190.
					int BorderSize=this.Width-this.ClientSize.Width;
					Frm_Source.GetInstance.Top=this.Top;
					Frm_Source.GetInstance.Left=this.Bounds.Left-Frm_Source.GetInstance.Bounds.Width-BorderSize;
				}
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("frm_TargetMove-W- "+ex.Message);
			}
		}

		/// <summary>
		/// A marked library prompts first, and No cancels the close. Otherwise the data set is
		/// disposed.
		/// </summary>
		private void Frm_Target_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.Text.Contains("*"))
			{
				DialogResult result;
				result = MessageBox.Show("Are you sure you want to exit without saving your work?", "The data library has been modified!",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if(result == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
			}
			try
			{
				dsTgt.Dispose(); 
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("frm_TargetClosing-W- " + ex.Message);
			}
			finally
			{
				// Runs even if disposal throws, so the source window always learns that the target
				// window is gone.
				Frm_Source.TargetClosed = true;
			}
		}

		// Index many-to-one :Gammas
		private void BuildEnergyIndex()
		{
			// Re-sort dataset for EnergyIndex
			string mySort = @"[Energy] ASC, [ZA] ASC, [SortIndex] ASC";
			// Only gamma rows with ZA above zero are numbered, in energy order, ties broken by ZA
			// and then SortIndex. Example: energies 100 (ZA a), 100 (ZA b, b > a) and 50 get
			// EnergyIndex 2, 3 and 1.
			DataView dv = new DataView(this.dsTgt.Tables["Gammas"],"ZA>0 ",mySort,DataViewRowState.CurrentRows);
			dv.AllowEdit=true;
			// Now relabel the sorted datasource with sequential EnergyIndex
			for(int i=0;i< dv.Count;i++)
			{
				dv[i].BeginEdit();
				// EnergyIndex is not a sort key, so writing it leaves the view order unchanged
				// during the loop.
				dv[i]["EnergyIndex"]=i+1;
				dv[i].EndEdit();
			}
			dv.Dispose();
			// Commits pending changes in every table of dsTgt, not just Gammas.
			if(dsTgt.HasChanges()) dsTgt.AcceptChanges();
			// Test
			if(DEBUG)
			{
				Console.WriteLine("\n Energy  EIndex  BranchingRatio  Nuclide   SortIndex  IsotopeIndex");
				foreach(DataRow dr in dsTgt.Tables["Gammas"].Rows)
				{
					Console.WriteLine(dr["Energy"].ToString().PadLeft(8)+dr["EnergyIndex"].ToString().PadLeft(6)+dr["BranchingRatio"].ToString().PadLeft(11)+
						dr["ZA"].ToString().PadLeft(15)+dr["SortIndex"].ToString().PadLeft(9)+dr["IsotopeIndex"].ToString().PadLeft(12));
				}
			}
		}

		/// <summary>
		/// Central redraw for the selected nuclide. It fills the detail labels, brings the mode
		/// captions in line with RadMode, rebuilds dvTgt filtered to that ZA in the current sort,
		/// and lists its lines in listBox2. With no selection it does nothing.
		/// </summary>
		public void Retrieve()
		{
			// Show only records for the current nuclide
			// Show EFF and BRANCH need 8 digits to the right
			string mode = string.Empty;
			string mysort = string.Empty;

			string addFormat = " ";
			string [] hUnits = {"zip","Seconds","Minutes","Hours","Days","Years"}; 

			int i= listBox1.SelectedIndex;
			if(i<0) return;

			// Reads the row at the list index, which relies on listBox1 being filled in Rows
			// order.
			DataRow TargetRow = dsTgt.Tables["Nuclides"].Rows[i];
			// If the row cannot be read, the method returns at once and the line list keeps its
			// old contents.
			try
			{
				groupBox2.Text = Convert.ToString(TargetRow["Isotope"]);
			}
			catch
			{
				return;
			}
			// HalfLife
			double Hlife =Convert.ToDouble(TargetRow["Halflife"]);
			// Chooses a format by size. For example, 5e-10 gives "5.000E-10", 1500 gives
			// "1.500E+3", 0.005 gives "5.000E-3", 150 gives "150.0", 12.5 gives "12.50" and 3
			// gives "3.000". Zero falls in the first case and shows "0.000E+00".
			if(Hlife >= 1.0E10 || Hlife < 1E-9) lbl_Hlife.Text=Hlife.ToString("0.000E+00");
			else if(Hlife >999.9 || Hlife<.01)  lbl_Hlife.Text=Hlife.ToString("0.000E+0");
			else if(Hlife >  99.99)	 lbl_Hlife.Text=Hlife.ToString("##0.0");
			else if(Hlife >   9.999) lbl_Hlife.Text=Hlife.ToString("#0.00");
			else  lbl_Hlife.Text=Hlife.ToString("0.000");
			// HalflifeUnits indexes the unit names, so 1 to 5 show Seconds through Years; any
			// other value throws here.
			lbl_HlifeUnits.Text = Convert.ToString(hUnits[Convert.ToInt32(TargetRow["HalflifeUnits"])]);

			// Uncertainty
			lbl_Uncertainty.Text = Convert.ToDouble(TargetRow["Uncertainty"]).ToString("0.0");

			// Nuclide Type
			lbl_NuclideType.Text = (Convert.IsDBNull(TargetRow["sType"]) ? "" : Convert.ToString(TargetRow["sType"]));

			CurrentNuclide = Convert.ToString(TargetRow["Isotope"]);
			// The ZA is parsed from the list text; it must agree with the row read above, or the
			// lines shown belong to another nuclide.
			int eZA = Utils.TextToiZA(listBox1.Text);
			// Resort DataView
			if(Frm_Options.RadMode == CONST.RadMode.GAMMA)
			{
				mode= "Gammas";
				if(!groupBox4.Text.Equals("Gamma Rays"))
				{
					groupBox4.Text	= "Gamma Rays";
					ButtonBranch.Text = "Branch (g/d)";
					menuItemAddGamma.Text  = "Add Gamma Ray...";
					menuItemEditGamma.Text = "Edit Gamma Ray...";
					menuItemDeleteGamma.Text = "Delete Gamma Ray";
					menuItemResort.Text = "Resort Gammas by";
				}
			}
			else if(Frm_Options.RadMode == CONST.RadMode.BETA) 
			{
				mode= "Betas";
				if(!groupBox4.Text.Equals("Betas"))
				{
					groupBox4.Text	= "Betas";
					ButtonBranch.Text = "Branch (b/d)";
					menuItemAddGamma.Text  = "Add Beta...";
					menuItemEditGamma.Text = "Edit Beta...";
					menuItemDeleteGamma.Text = "Delete Beta";
					menuItemResort.Text = "Resort Betas by";
				}
			}
			else if (Frm_Options.RadMode == CONST.RadMode.ALPHA) 
			{
				mode= "Alphas";
				if(!groupBox4.Text.Equals("Alphas"))
				{
					groupBox4.Text = "Alphas";
					ButtonBranch.Text = "Branch (a/d)";
					menuItemAddGamma.Text  = "Add Alpha...";
					menuItemEditGamma.Text = "Edit Alpha...";
					menuItemDeleteGamma.Text = "Delete Alpha";
					menuItemResort.Text = "Resort Alphas by";
				}
			}
			// ENERGY sorts ascending, SORTINDEX uses the stored order, and anything else sorts by
			// largest branching ratio, ties by energy.
			if(Frm_Options.SortMode == CONST.SortFlag.ENERGY)
				mysort= "Energy";
			else if(Frm_Options.SortMode == CONST.SortFlag.SORTINDEX)
				mysort = "SortIndex ASC";
			else
				mysort = "BranchingRatio DESC, Energy ASC";

			// A new view replaces the old one on each call. Handlers holding the old dvTgt
			// reference get the current one only after this runs.
			dvTgt = new DataView(dsTgt.Tables[mode],"ZA = " + eZA, mysort, DataViewRowState.CurrentRows);

			try
			{
				listBox2.Items.Clear();
				if(dvTgt.Count !=0)
				{
					for(int ix=0; ix < dvTgt.Count; ix++)
					{
						// Each item is energy with two decimals padded to 8, a space, the ratio,
						// and SortIndex padded to 4. Example: 123.45 with ratio 0.85 and index 3
						// gives "  123.45    0.85000    3".
						addFormat = Convert.ToDouble(dvTgt[ix]["Energy"]).ToString("0.00").PadLeft(8) + " ";
						// Very small ratios switch to one-decimal scientific form, because eight
						// fixed decimals would show them as zero; for example 5e-7 shows as
						// "5.0E-07" after the leading spaces.
						if(Convert.ToSingle(dvTgt[ix]["BranchingRatio"]) < 0.0f)
                            addFormat = addFormat + Convert.ToSingle(dvTgt[ix]["BranchingRatio"]).ToString("  0.0E+00") + " ";
						 else if(Convert.ToSingle(dvTgt[ix]["BranchingRatio"]) < 0.000001f)
                             //always use scientific notation for this
							addFormat = addFormat + " " + Convert.ToSingle(dvTgt[ix]["BranchingRatio"]).ToString("  0.0E+00") + " ";
						else
							addFormat = addFormat + " " + Convert.ToSingle(dvTgt[ix]["BranchingRatio"]).ToString("0.00000").PadLeft(9) + " ";

						// Lines without a SortIndex simply end after the ratio.
						if(!System.Convert.IsDBNull(dvTgt[ix]["SortIndex"]))
							addFormat+=Convert.ToInt32(dvTgt[ix]["SortIndex"]).ToString("0").PadLeft(4);
                        listBox2.Items.Add(addFormat);
					}
					// Edit and Delete for lines are enabled only when the nuclide has at least one
					// line.
					menuItemEditGamma.Enabled =true;
					menuItemDeleteGamma.Enabled =true;
				}
				else
				{
					menuItemEditGamma.Enabled =false;
					menuItemDeleteGamma.Enabled =false;
				}
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("Retrieve-W- "+ex.Message);
			}
		}

		//old read
		private bool LoadTargetDataBase(string strFileName, bool bFixup)
		{
			// Only .txt paths are read, case-insensitively; any other extension returns false. On
			// success the list is filled and the first nuclide shown, and the path and title are
			// set without "*". On failure the path and title are reset.
			bool rc = false;
			listBox1.Items.Clear();
			listBox2.Items.Clear();
			// dsTgt is replaced before reading, so a failed read leaves an empty library rather
			// than the previous one.
			if (strFileName.ToLower().EndsWith(".txt"))  //ascii import
			{
				dsTgt = Database.MakeNewTargetDataSet();
				string MyOut = "";
				if (Library_Manager.ASCII_IO.ReadASCIILibrary(ref dsTgt, strFileName,out MyOut))
				{
                    rc = true;
				}
				else
				{
					Console.WriteLine("Unable to read ASCII data library");
				}
			}
			else
			{
				rc = false;
			}

			// The list is filled in row order, which keeps list index equal to row index for
			// Retrieve and the edit handlers.
			if(rc)
			{
				foreach(DataRow dr in dsTgt.Tables["Nuclides"].Rows)
				{
					listBox1.Items.Add(Convert.ToString(dr["Isotope"]));
				}

				// Setting SelectedIndex already triggers Retrieve through SelectedIndexChanged, so
				// this explicit call repeats it.
				if(listBox1.Items.Count>0)
				{
					listBox1.SelectedIndex=0;
					Retrieve();
				}
				TargetLibraryFileName = strFileName;
				this.Text ="Target Library:  "+ StrUtils.RemovePath(strFileName);
				return true;
			}
			else
			{
				TargetLibraryFileName = "";
				this.Text = "Target Library:  None";
				return false;
			}
		}

		/// <summary>
		/// Gathers one nuclide and its lines from Frm_Source.dsSrc into a temporary target-schema
		/// set, the local dsSrc, then hands it to CopyTarget. Gammas are filtered by energy
		/// threshold, and each line type is capped by GammasToReport, with 0 meaning no cap.
		/// </summary>
		private bool CopyNuclide(string nuclideName)
		{
			int numAlphas=0;
			int numBetas=0;
			int numGammas=0;
			bool bCopyOK=false;

			// Create dsSrc
			DataSet dsSrc = Database.MakeNewTargetDataSet();

			try
			{
				int ZA = Utils.TextToiZA(nuclideName);
				try
				{
					// A ZA missing from the source makes drsSrc[0] throw, and the catch returns
					// false without copying anything.
					DataRow[] drsSrc = Frm_Source.dsSrc.Tables["Nuclides"].Select("[ZA] ="+ZA);
					DataRow drSource = drsSrc[0]; // Should only be one nuclideName 
					DataRow drDest = dsSrc.Tables["Nuclides"].NewRow();
					// Nuclides(1)
					foreach (DataColumn dc in drDest.Table.Columns) 
						drDest[dc.ColumnName.ToString()] = drSource[dc.ColumnName.ToString()];
					dsSrc.Tables["Nuclides"].Rows.Add(drDest);
				}
				catch (Exception ex)
				{
					// No nuclides found
					if(LOUD)
						Err.HandleException(this.Name, ex);
					Console.WriteLine("CopyNuclide-W- "+ex.Message);
					return false;
				}	
				try
				{
					int nLines;
					// Lines are taken in descending branching ratio, so the cap keeps the
					// strongest ones.
					DataRow[] drsSrc = Frm_Source.dsSrc.Tables["Gammas"].Select("[ZA] ="+ZA,"[BranchingRatio] DESC");
					// Original source may have more than gammasToReport
					nLines = drsSrc.GetLength(0);
					// numGammas is first the cap on lines to add, and is later replaced by the
					// count actually added.
					if(Frm_Options.GammasToReport ==0)
						numGammas= nLines;
					else
						numGammas = Math.Min(Frm_Options.GammasToReport, nLines); // Max gammas to report
					int numGammasAdded = 0;
					// Gammas (n)
					for(int j=0; j<nLines; j++)
					{
						// Lines at or below Frm_Options.EnergyThreshold are skipped and do not
						// count toward the cap. Example: cap 3 with energies 50, 200, 300, 400 and
						// threshold 100 adds the last three.
						DataRow drSource = drsSrc[j];
						// Energy threshold
						if((float)drSource["Energy"]>Frm_Options.EnergyThreshold)
						{
							DataRow drDest = dsSrc.Tables["Gammas"].NewRow();
							foreach (DataColumn dc in drDest.Table.Columns) 
							{
								drDest[dc.ColumnName.ToString()] = drSource[dc.ColumnName.ToString()];
								// Net effect across the column loop: the source SortIndex is kept
								// unless it is null or 0. In that case it becomes j+1, the line's
								// position in the ratio-sorted list, skipped lines included.
								if(Convert.IsDBNull(drDest["SortIndex"])|| (int)drDest["SortIndex"]==0) drDest["SortIndex"]=j+1;// Sequence
							}
							dsSrc.Tables["Gammas"].Rows.Add(drDest);
							numGammasAdded++;
						}
						// gammasToReport
						if(numGammasAdded == numGammas)
						{
							break;
						}
					}
					// CopyTarget receives this count, so it reads exactly the rows added to the
					// temporary Gammas table.
					numGammas = numGammasAdded;  // These were added for the threshold
					//Alphas (m)
					drsSrc = Frm_Source.dsSrc.Tables["Alphas"].Select("[ZA] ="+ZA,"[BranchingRatio] DESC");
					// Alphas and betas use the same cap as gammas but no energy threshold.
					if(Frm_Options.GammasToReport ==0)
						numAlphas = drsSrc.GetLength(0);
					else
						numAlphas = Math.Min(Frm_Options.GammasToReport, drsSrc.GetLength(0)); // Max gammas to report
					for(int j=0; j<numAlphas; j++)
					{
                        DataRow drSource = drsSrc[j];
						DataRow drDest = dsSrc.Tables["Alphas"].NewRow();
						foreach (DataColumn dc in drDest.Table.Columns) 
						{
							drDest[dc.ColumnName.ToString()] = drSource[dc.ColumnName.ToString()];
							if(Convert.IsDBNull(drDest["SortIndex"])|| (int)drDest["SortIndex"]==0)  drDest["SortIndex"]=j+1; // Sequence
						}
						dsSrc.Tables["Alphas"].Rows.Add(drDest);
					}
					//Betas (s)
					drsSrc = Frm_Source.dsSrc.Tables["Betas"].Select("[ZA] ="+ZA,"[BranchingRatio] DESC");
					if(Frm_Options.GammasToReport ==0)
						numBetas = drsSrc.GetLength(0);
					else
						numBetas = Math.Min(Frm_Options.GammasToReport, drsSrc.GetLength(0)); // Max gammas to report
					for(int j=0; j<numBetas; j++)
					{
                        DataRow drSource = drsSrc[j];
						DataRow drDest = dsSrc.Tables["Betas"].NewRow();
						foreach (DataColumn dc in drDest.Table.Columns) 
						{
							drDest[dc.ColumnName.ToString()] = drSource[dc.ColumnName.ToString()];
							if(Convert.IsDBNull(drDest["SortIndex"])|| (int)drDest["SortIndex"]==0)  drDest["SortIndex"]=j+1; // Sequence
						}
						dsSrc.Tables["Betas"].Rows.Add(drDest);
					}
				}
				catch (Exception ex)
				{
					if(LOUD)
						Err.HandleException(this.Name, ex);
					Console.WriteLine("CopyNuclide-W- "+ex.Message);
					return false;
				}	
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("CopyNuclide-W- "+ex.Message);
			}

			// True if Gammas = 0 and desired
			bool bCopy = true;
			// A nuclide with no gammas left after filtering is copied only if the user agrees, and
			// only when PromptIfNoGammas is set.
			if(numGammas == 0 && Frm_Options.PromptIfNoGammas)
			{
				DialogResult result = MessageBox.Show("The Isotope "+nuclideName+" has no gammas. Copy it to Target Library?","", MessageBoxButtons.YesNo);
				if (result == DialogResult.No)
					bCopy = false;
			}
			if(bCopy)
			{
				// The counts tell CopyTarget how many rows of each temporary table to read.
				bCopyOK = CopyTarget(ref dsSrc, numAlphas, numBetas, numGammas);
			}
			try
			{
				dsSrc.Dispose();
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("CopyNuclide-W- "+ex.Message);
			}
			// Only a successful copy stamps the header and marks the title.
			if(bCopyOK)
			{
				UpdateHeader();
				if(dsTgt.HasChanges())
				{
					if(!this.Text.Contains("*"))
						this.Text += "*";
				}
			}
			return bCopyOK;
		}

		/// <summary>
		/// Converts a master-format source (columns IZA, Hlife, iD1..iD3, iP1..iP3, GenMap, Br,
		/// BrCodes) into target rows appended to dsTgt. It then redraws and returns true;
		/// exceptions are only logged.
		/// </summary>
		private bool CopyMaster(ref DataSet dsSrc, int nA, int nB, int nG)
		{
			try
			{
				// Nuclide
				DataRow drDest= dsTgt.Tables["Nuclides"].NewRow();
				DataRow drSource= dsSrc.Tables["Nuclides"].Rows[0];
				drDest["Isotope"] = drSource["Isotope"];
				// The master ZA column is IZA. ParseZA splits it into Z and A for the target row.
				drDest["ZA"] = drSource["IZA"];
				int iZ, iA, iM;
				Utils.ParseZA(Convert.ToInt32(drDest["ZA"]), out iZ, out iA, out iM);
				drDest["Z"] = iZ;
				drDest["A"] = iA;
	
				if(Convert.IsDBNull(drSource["Hlife"]))
				{
					drDest["Halflife"] = 0d;
					drDest["HalflifeUnits"] = 1;
				}
				else
				{
					float half;
					half = Convert.ToSingle(drSource["Hlife"]);
					if(half == 0)
					{
						drDest["Halflife"] = 0;
						drDest["HalflifeUnits"] = 1;
					}
					string units = string.Empty;
					// HlifeToStr gives a number text and a unit. An empty or "0" result is treated
					// as no half-life, and the stored value becomes 0 with units index 1.
					string halfLifeString = String.Empty + Cvt.HlifeToStr(half, out units) + units;
					if(halfLifeString == String.Empty || halfLifeString == "0")
					{
						//no half life exists on the mas.mdb
						drDest["Halflife"] = 0;
						drDest["HalflifeUnits"] = 1;
					}
					else
					{
						// raw validation
						string unit = units.Trim().ToLower();
						// The divisors treat Hlife as seconds. Example: 7200 with unit "h" becomes
						// 2 hours with units index 3, and "a" divides by 365.2425*24*3600 =
						// 31556952.
						if(unit=="s") drDest["HalflifeUnits"] = 1;
						else if(unit=="m"){ drDest["HalflifeUnits"] = 2; half = half/60;}
						else if(unit=="h") {drDest["HalflifeUnits"] = 3; half = half/3600;}
						else if(unit=="d") { drDest["HalflifeUnits"] = 4; half = half/(24.0f*3600.0f);}
						else if(unit=="a") { drDest["HalflifeUnits"] = 5; half = half/(365.2425f*24.0f*3600.0f);}
						else if(unit=="ms") { drDest["HalflifeUnits"] = 1; half = half/1000.0f;}
						else if(unit=="") drDest["HalflifeUnits"] = 1;
						else
						{
							DialogResult result;
							result = MessageBox.Show("Unable to parse Units from:" + unit +lf );
							drDest["HalflifeUnits"] = 1;
						}
															
						drDest["Halflife"] = half;
					}
					
				}
	
				// Uncertainty, type and reference get fixed defaults, because the master data
				// supplies none.
				drDest["Uncertainty"] = .1d;
				drDest["Type"] = 0;
				drDest["sType"] = string.Empty;
	
				if (Convert.IsDBNull(drSource["iD1"])) drDest["D1"] = 0; else drDest["D1"] = drSource["iD1"];
				if (Convert.IsDBNull(drSource["BR1"])) drDest["BR1"] = 0; else drDest["BR1"] = drSource["BR1"];
				if (Convert.IsDBNull(drSource["iD2"])) drDest["D2"] = 0; else drDest["D2"] = drSource["iD2"];
				if (Convert.IsDBNull(drSource["BR2"])) drDest["BR2"] = 0; else drDest["BR2"] = drSource["BR2"];
				if (Convert.IsDBNull(drSource["iD3"])) drDest["D3"] = 0; else drDest["D3"] = drSource["iD3"];
				if (Convert.IsDBNull(drSource["BR3"])) drDest["BR3"] = 0; else drDest["BR3"] = drSource["BR3"];
				if (Convert.IsDBNull(drSource["iP1"])) drDest["P1"] = 0; else drDest["P1"] = drSource["iP1"];
				if (Convert.IsDBNull(drSource["iP2"])) drDest["P2"] = 0; else drDest["P2"] = drSource["iP2"];
				if (Convert.IsDBNull(drSource["iP3"])) drDest["P3"] = 0; else drDest["P3"] = drSource["iP3"];
	
				//need translation here
				if(Convert.IsDBNull(drSource["GenMap"]))
				{
					drDest["f1"]=false;		//Th Neutron
					drDest["f2"]=false;		//Fast Neutron
					drDest["f3"]=false;		//Th Fission
					drDest["f4"]=false;		//Natural Iso
					drDest["f5"]=false;		//Pho Act
					drDest["f6"]=false;		//Chg Part
				} 
				else
				{
                    // GenMap is a bit set. Each of NTH, NFA, NFI, NAT, PHO and CHA turns on f1 to
                    // f6 in that order.
                    CONST.GenMode mode = (CONST.GenMode)Convert.ToInt32(drSource["GenMap"]);
					if((mode & CONST.GenMode.NTH) == CONST.GenMode.NTH)
						drDest["f1"]=true;
					else
						drDest["f1"]=false;
					if((mode & CONST.GenMode.NFA) == CONST.GenMode.NFA)
						drDest["f2"]=true;
					else
						drDest["f2"]=false;
					if((mode & CONST.GenMode.NFI) == CONST.GenMode.NFI)
						drDest["f3"]=true;
					else
						drDest["f3"]=false;
					if((mode & CONST.GenMode.NAT) == CONST.GenMode.NAT)
						drDest["f4"]=true;
					else
						drDest["f4"]=false;
					if((mode & CONST.GenMode.PHO) == CONST.GenMode.PHO)
						drDest["f5"]=true;
					else
						drDest["f5"]=false;
					if((mode & CONST.GenMode.CHA) == CONST.GenMode.CHA)
						drDest["f6"]=true;
					else
						drDest["f6"]=false;
				}
				drDest["f7"]=false;
				drDest["f8"]=false;
				drDest["f9"]=false;
				drDest["f10"]=false;
				drDest["f11"]=false;
				drDest["f12"]=false;
				drDest["f13"]=false;
				drDest["f14"]=false;
				drDest["f15"]=false;
				drDest["f16"]=false;
				drDest["DecayFactor"]=1;
				drDest["Reference"] = string.Empty;
	
				// save
				dsTgt.Tables["Nuclides"].Rows.Add(drDest);
			
				// Gammas
				for(int i=0; i<nG; i++)
				{
					// A null or zero ratio marks a zero-branch line, and a negative ratio marks an
					// escape-type line. Each kind is copied only when its Frm_Options switch
					// allows.
					bool zeroBranch = false;
					bool zeroPeak = false;
					if(Convert.IsDBNull(dsSrc.Tables["Gammas"].Rows[i]["Br"]) || Convert.ToSingle(dsSrc.Tables["Gammas"].Rows[i]["Br"])==0)
						zeroBranch = true;
					else if(Convert.ToSingle(dsSrc.Tables["Gammas"].Rows[i]["Br"]) < 0)
						zeroPeak = true;
					if(!zeroBranch || (zeroBranch && Frm_Options.CopyIfZeroBranch))
					{
						if(!zeroPeak || (zeroPeak && Frm_Options.CopyEscapePeaks) )
						{
							DataRow drTarget = dsTgt.Tables["Gammas"].NewRow();
							DataRow drSrc = dsSrc.Tables["Gammas"].Rows[i]; // Should only be one nuclideName 
							drTarget["ZA"] = drSrc["iZA"];
							drTarget["Energy"] = drSrc["Energy"];
							drTarget["BranchingRatio"] = drSrc["Br"];
							if(Convert.IsDBNull(drSrc["Ag1"])) drTarget["Ag1"]=0; else drTarget["Ag1"]  = drSrc["Ag1"];
							if(Convert.IsDBNull(drSrc["Ag2"])) drTarget["Ag2"]=0; else drTarget["Ag2"]  = drSrc["Ag2"];
							drTarget["f1"] = true;
							drTarget["f2"] = false;
							drTarget["f3"] = false;
							drTarget["f4"] = false;
							drTarget["f5"] = false;
							if(Convert.IsDBNull(drSrc["BrCodes"]))
							{}
							else
							{
								// The leading space makes any match inside the code give an index
								// above 0, so IndexOf > 0 means the letter is present anywhere.
								string temp = " " + Convert.ToString(drSrc["BrCodes"]).ToUpper();
								// First match wins. X gives X-ray (f2). Then 511 keV with ratio
								// above 1, or a '5' or 'P', gives f3. Then D gives f5 and S gives
								// f4; otherwise the line stays a plain gamma (f1). && binds
								// tighter than ||, so the 511 test is the pair alone.
								if(temp.IndexOf("X")>0)
								{
									drTarget["f1"] = false;
									drTarget["f2"] = true;
								}
								else if( Convert.ToSingle(drTarget["Energy"])==511.0f && (Convert.ToSingle(drTarget["BranchingRatio"]) > 1.0f) || temp.IndexOf("5")>0 || temp.IndexOf("P")>0 )
								{
									drTarget["f1"] = false;
									drTarget["f3"] = true;
								}
								else if(temp.IndexOf("D")>0)
								{
									drTarget["f1"] = false;
									drTarget["f5"] = true;
								}
								else if(temp.IndexOf("S")>0)
								{
									drTarget["f1"] = false;
									drTarget["f4"] = true;
								}
							}
							drTarget["f6"] = false;
							drTarget["f7"] = false;
							drTarget["f8"] = false;
							// SortIndex is the source row position plus one, so skipped lines
							// leave gaps in the numbering.
							drTarget["SortIndex"] = i+1;
							drTarget["EnergyIndex"] = 0;
							drTarget["IsotopeIndex"] = 0;
							drTarget["Reference"] = string.Empty;
							dsTgt.Tables["Gammas"].Rows.Add(drTarget);
						}
					}
				}

				// Alphas
				for(int i=0; i<nA; i++)
				{
					bool zeroBranch = false;
					if(Convert.IsDBNull(dsSrc.Tables["Alphas"].Rows[i]["Br"]) || Convert.ToSingle(dsSrc.Tables["Alphas"].Rows[i]["Br"])==0)
						zeroBranch = true;
					if(!zeroBranch || (zeroBranch && Frm_Options.CopyIfZeroBranch))
					{
						DataRow drTarget = dsTgt.Tables["Alphas"].NewRow();
						DataRow drSrc = dsSrc.Tables["Alphas"].Rows[i]; // Should only be one nuclideName 
						drTarget["ZA"] = drSrc["iZA"];
						drTarget["Energy"] = drSrc["Energy"];
						drTarget["BranchingRatio"] = drSrc["Br"];
						if(Convert.IsDBNull(drSrc["Ag1"])) drTarget["Ag1"]=0; else drTarget["Ag1"]  = drSrc["Ag1"];
						if(Convert.IsDBNull(drSrc["Ag2"])) drTarget["Ag2"]=0; else drTarget["Ag2"]  = drSrc["Ag2"];
						drTarget["SortIndex"] = i+1;
						drTarget["EnergyIndex"] = 0;
						drTarget["IsotopeIndex"] = 0;
						drTarget["Reference"] = string.Empty;
						dsTgt.Tables["Alphas"].Rows.Add(drTarget);
					}
				}

				// Betas
				for(int i=0; i<nB; i++)
				{
					bool zeroBranch = false;
					if(Convert.IsDBNull(dsSrc.Tables["Betas"].Rows[i]["Br"]) || Convert.ToSingle(dsSrc.Tables["Betas"].Rows[i]["Br"])==0)
						zeroBranch = true;
					if(!zeroBranch || (zeroBranch && Frm_Options.CopyIfZeroBranch))
					{
						DataRow drTarget = dsTgt.Tables["Betas"].NewRow();
						DataRow drSrc = dsSrc.Tables["Betas"].Rows[i]; // Should only be one nuclideName 
						drTarget["ZA"] = drSrc["iZA"];
						drTarget["Energy"] = drSrc["Energy"];
						drTarget["BranchingRatio"] = drSrc["Br"];
						drTarget["AvgEnergy"] = drSrc["AvgEnergy"];
						drTarget["SortIndex"] = i+1;
						drTarget["EnergyIndex"] = 0;
						drTarget["IsotopeIndex"] = 0;
						drTarget["Reference"] = string.Empty;
						dsTgt.Tables["Betas"].Rows.Add(drTarget);
					}
				}
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("CopyMaster-W- " + ex.Message);
			}
			// Retrieve runs even after a logged failure, and the method returns true in both
			// cases.
			Retrieve();
			return true;
		}

		/// <summary>
		/// Appends the first nuclide row of dsSrc and its first nG gamma, nA alpha and nB beta rows
		/// to dsTgt, copying columns by name. Each block returns false on its first exception, and
		/// rows added before that stay in dsTgt.
		/// </summary>
		private bool CopyTarget(ref DataSet dsSrc, int nA, int nB, int nG)
		{
			try
			{
				// Nuclide
				DataRow drDest= dsTgt.Tables["Nuclides"].NewRow();
				
				DataRow drSrc= dsSrc.Tables["Nuclides"].Rows[0];
				drDest["Isotope"] = drSrc["Isotope"];
				drDest["ZA"] = drSrc["ZA"];
				// "Z", "A" statements may throw IO errors below
				drDest["Z"] = drSrc["Z"];
				drDest["A"] = drSrc["A"];
				drDest["Halflife"] = drSrc["Halflife"];
				drDest["HalflifeUnits"] = drSrc["HalflifeUnits"];
				drDest["Uncertainty"] = drSrc["Uncertainty"];
				drDest["Type"] = drSrc["Type"];
				drDest["sType"] = drSrc["sType"];
				
				// Parent and daughter columns sit in their own try, so a source without them still
				// copies the rest of the nuclide.
				try
				{// Source may not have lines 
					drDest["D1"] = drSrc["D1"];
					drDest["BR1"] = drSrc["BR1"];
					drDest["D2"] = drSrc["D2"];
					drDest["BR2"] = drSrc["BR2"];
					drDest["D3"] = drSrc["D3"];
					drDest["BR3"] = drSrc["BR3"];
					drDest["P1"] = drSrc["P1"];
					drDest["P2"] = drSrc["P2"];
					drDest["P3"] = drSrc["P3"];
				}
				catch{}
				drDest["f1"]=drSrc["f1"];
				drDest["f2"]=drSrc["f2"];
				drDest["f3"]=drSrc["f3"];
				drDest["f4"]=drSrc["f4"];
				drDest["f5"]=drSrc["f5"];
				drDest["f6"]=drSrc["f6"];
				drDest["f7"]=drSrc["f7"];
				drDest["f8"]=drSrc["f8"];
				drDest["f9"]=drSrc["f9"];
				drDest["f10"]=drSrc["f10"];
				drDest["f11"]=drSrc["f11"];
				drDest["f12"]=drSrc["f12"];
				drDest["f13"]=drSrc["f13"];
				drDest["f14"]=drSrc["f14"];
				drDest["f15"]=drSrc["f15"];
				drDest["f16"]=drSrc["f16"];
				drDest["DecayFactor"]=drSrc["DecayFactor"];
				drDest["Reference"]=drSrc["Reference"];
				// save ?
				dsTgt.Tables["Nuclides"].Rows.Add(drDest);
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("CopyTarget-W-Nuclides- " + ex.Message);
				// A failed nuclide row stops the copy before any lines are added.
				return false;
			}
			try
			{
				// Gammas
				for(int i=0; i<nG; i++)
				{
					bool zeroBranch = false;
					bool zeroPeak = false;
					// Lines flagged f4 or f5, the single- and double-escape columns of the report,
					// count as escape peaks and need CopyEscapePeaks. A zero or null ratio needs
					// CopyIfZeroBranch.
					if(Convert.IsDBNull(dsSrc.Tables["Gammas"].Rows[i]["BranchingRatio"]) || Convert.ToSingle(dsSrc.Tables["Gammas"].Rows[i]["BranchingRatio"])==0)
						zeroBranch = true;
					else if(Convert.ToBoolean(dsSrc.Tables["Gammas"].Rows[i]["f4"]) || Convert.ToBoolean(dsSrc.Tables["Gammas"].Rows[i]["f5"]))
						zeroPeak = true;
					// Don't add these ones
					if(!zeroBranch || (zeroBranch && Frm_Options.CopyIfZeroBranch))
					{
						if(!zeroPeak || (zeroPeak && Frm_Options.CopyEscapePeaks) )
						{
							DataRow drNew = dsTgt.Tables["Gammas"].NewRow();
							DataRow drSrc = dsSrc.Tables["Gammas"].Rows[i]; // Should only be one nuclideName 
							// Table Gammas
							drNew["ZA"] = drSrc["ZA"];
							drNew["Energy"] = drSrc["Energy"];
							drNew["BranchingRatio"] = drSrc["BranchingRatio"];
							// Ag1 and Ag2 are optional; when either column is missing, the line is
							// still added without them.
							try //Target may not Contain these fields 
							{
								drNew["Ag1"]  = drSrc["Ag1"];
								drNew["Ag2"]  = drSrc["Ag2"];
							}
							catch{}
							drNew["f1"] = drSrc["f1"];
							drNew["f2"] = drSrc["f2"];
							drNew["f3"] = drSrc["f3"];
							drNew["f4"] = drSrc["f4"];
							drNew["f5"] = drSrc["f5"];
							drNew["f6"] = drSrc["f6"];
							drNew["f7"] = drSrc["f7"];
							drNew["f8"] = drSrc["f8"];
							drNew["SortIndex"] = drSrc["SortIndex"];
							drNew["EnergyIndex"] = drSrc["EnergyIndex"]; 
							drNew["IsotopeIndex"] = drSrc["IsotopeIndex"]; 
							try
							{
								drNew["Reference"] = drSrc["Reference"];
							}
							catch{}
							dsTgt.Tables["Gammas"].Rows.Add(drNew);
						}
					}
				}
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("CopyTarget-W-Gammas- " + ex.Message);
				return false;
			}
			try
			{
				// Alphas
				for(int i=0; i<nA; i++)
				{
					bool zeroBranch = false;
					if(Convert.IsDBNull(dsSrc.Tables["Alphas"].Rows[i]["BranchingRatio"]) || Convert.ToSingle(dsSrc.Tables["Alphas"].Rows[i]["BranchingRatio"])==0)
						zeroBranch = true;
					if(!zeroBranch || (zeroBranch && Frm_Options.CopyIfZeroBranch))
					{
						DataRow drNew = dsTgt.Tables["Alphas"].NewRow();
						DataRow drSrc = dsSrc.Tables["Alphas"].Rows[i]; // Should only be one nuclideName 
						drNew["ZA"] = drSrc["ZA"];
						drNew["Energy"] = drSrc["Energy"];
						drNew["BranchingRatio"] = drSrc["BranchingRatio"];
						try //Target may not Contain these fields 
						{
							drNew["Ag1"]  = drSrc["Ag1"];
							drNew["Ag2"]  = drSrc["Ag2"];
						}
						catch{}
						drNew["f1"] = drSrc["f1"];
						drNew["f2"] = drSrc["f2"];
						drNew["f3"] = drSrc["f3"];
						drNew["f4"] = drSrc["f4"];
						drNew["f5"] = drSrc["f5"];
						drNew["f6"] = drSrc["f6"];
						drNew["f7"] = drSrc["f7"];
						drNew["f8"] = drSrc["f8"];
						drNew["SortIndex"] = drSrc["SortIndex"];
						drNew["EnergyIndex"] = drSrc["EnergyIndex"]; 
						drNew["IsotopeIndex"] = drSrc["IsotopeIndex"];
						try
						{
							drNew["Reference"] = drSrc["Reference"];
						}
						catch{}
						dsTgt.Tables["Alphas"].Rows.Add(drNew);
					}
				}
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("CopyTarget-W-Alphas- " + ex.Message);
				return false;
			}
			try
			{
				//Betas
				for(int i=0; i<nB; i++)
				{
					bool zeroBranch = false;
					if(Convert.IsDBNull(dsSrc.Tables["Betas"].Rows[i]["BranchingRatio"]) || Convert.ToSingle(dsSrc.Tables["Betas"].Rows[i]["BranchingRatio"])==0)
						zeroBranch = true;
					if(!zeroBranch || (zeroBranch && Frm_Options.CopyIfZeroBranch))
					{
						DataRow drNew = dsTgt.Tables["Betas"].NewRow();
						DataRow drSrc = dsSrc.Tables["Betas"].Rows[i]; // Should only be one nuclideName 
						drNew["ZA"] = drSrc["ZA"];
						drNew["Energy"] = drSrc["Energy"];
						drNew["BranchingRatio"] = drSrc["BranchingRatio"];
						try //Target may not Contain these fields 
						{
							drNew["AvgEnergy"]  = drSrc["AvgEnergy"];
						}
						catch{}
						drNew["f1"] = drSrc["f1"];
						drNew["f2"] = drSrc["f2"];
						drNew["f3"] = drSrc["f3"];
						drNew["f4"] = drSrc["f4"];
						drNew["f5"] = drSrc["f5"];
						drNew["f6"] = drSrc["f6"];
						drNew["f7"] = drSrc["f7"];
						drNew["f8"] = drSrc["f8"];
						drNew["SortIndex"] = drSrc["SortIndex"];
						drNew["EnergyIndex"] = drSrc["EnergyIndex"]; 
						drNew["IsotopeIndex"] = drSrc["IsotopeIndex"]; 
						try
						{
							drNew["Reference"] = drSrc["Reference"];
						}
						catch{}
						dsTgt.Tables["Betas"].Rows.Add(drNew);
					}
				}
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("CopyTarget-W-Betas- " + ex.Message);
				return false;
			}
			return true;
		}

		// Delete Nuclide and all of it's nuclideName Lines in Gammas, Alphas and Betas
		private bool DeleteNuclide(int ZA, int Index)
		{
			// Removes every Gammas, Betas and Alphas row with this ZA and then the Nuclides row,
			// then rebuilds the list with the first nuclide selected and stamps the header. Each
			// table has its own try, so a failure in one does not stop the others.
			int numAlphas=0;
			int numBetas=0;
			int numGammas=0;
			int numNuclides=0;
			
			try
			{
				// Select returns an array, so deleting from it while looping is safe. The count
				// variables only tally deletions.
				DataRow[] TargetRow= dsTgt.Tables["Gammas"].Select("[ZA] = "+ZA);
				for(int i=0; i<TargetRow.GetLength(0); i++)
				{
					 TargetRow[i].Delete();
					 numGammas++;
				}
				// AcceptChanges right after each delete removes the rows for good, so deleted rows
				// never show up as pending changes.
				dsTgt.AcceptChanges();
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("DeleteNuclide-W-Gammas- " + ex.Message);
			}
			try
			{
				DataRow[] TargetRow= dsTgt.Tables["Betas"].Select("[ZA] = "+ZA);
				for(int i=0; i<TargetRow.GetLength(0); i++)
				{
					TargetRow[i].Delete();
					numBetas++;
				}
				dsTgt.AcceptChanges();
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("DeleteNuclide-W-Betas- " + ex.Message);
			}
			try
			{
				DataRow[] TargetRow= dsTgt.Tables["Alphas"].Select("[ZA] = "+ZA);
				for(int i=0; i<TargetRow.GetLength(0); i++)
				{
					TargetRow[i].Delete();
					numAlphas++;
				}
				dsTgt.AcceptChanges();
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("DeleteNuclide-W-Alphas- " + ex.Message);
			}
			// Delete Nuclide
			try
			{
				// The nuclide row goes last, after all of its lines.
				DataRow[] TargetRow= dsTgt.Tables["Nuclides"].Select("[ZA] = "+ZA);
				for(int i=0; i<TargetRow.GetLength(0); i++)
				{
					TargetRow[i].Delete();
					numNuclides++;
				}
				dsTgt.AcceptChanges();
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("DeleteNuclide-W-Nuclides- " + ex.Message);
			}
			// Update ListBox    
			try
			{
				// Rebuilt in row order, so list and row indices stay aligned after the deletion.
				listBox1.Items.Clear();
				foreach(DataRow dr in dsTgt.Tables["Nuclides"].Rows)
				{
					try
					{
						listBox1.Items.Add(Convert.ToString(dr["Isotope"]));
					}
					catch
					{}
				}
				if(listBox1.Items.Count>0)
				{
					listBox1.SelectedIndex = 0;
					Retrieve();
				}
				else
					listBox2.Items.Clear();
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("DeleteNuclide-W- "+ex.Message);
				return false;
			}
			UpdateHeader();
			return true;
		}
		
		// Count additions, deletions, and changes
		private int CountTargetDataBaseChanges(string tableName)
		{
			// Returns the number of pending rows in the named table, 0 when dsTgt has no changes
			// at all, and -1 when other tables changed but this one did not or the name is
			// unknown. If GetChanges fails, the result stays 0.
			if(dsTgt.HasChanges())
			{
				DataSet pending = new DataSet();
				// gCnt = (AddedRows+ModifiedRows+DeletedRows);
				int gCnt=0;
				try
				{
					// GetChanges returns only added, modified and deleted rows, so each table's
					// row count is its pending-change count.
					pending = dsTgt.GetChanges();
					if (pending.Tables["Gammas"].Rows.Count > 0 && tableName=="Gammas")
						gCnt = pending.Tables["Gammas"].Rows.Count;
					else if (pending.Tables["Alphas"].Rows.Count > 0 && tableName=="Alphas")
						gCnt = pending.Tables["Alphas"].Rows.Count;
					else if (pending.Tables["Betas"].Rows.Count > 0 && tableName=="Betas")
						gCnt = pending.Tables["Betas"].Rows.Count;
					else if (pending.Tables["Nuclides"].Rows.Count > 0 && tableName=="Nuclides")
						gCnt = pending.Tables["Nuclides"].Rows.Count;
					else if (pending.Tables["Header"].Rows.Count > 0 && tableName=="Header")
						gCnt = pending.Tables["Header"].Rows.Count;
					else 
						gCnt = -1;
				}
				catch (Exception ex)
				{
					if(LOUD)
						Err.HandleException(this.Name, ex);
					Console.WriteLine("CountDatabaseChanges-W- "+ex.Message);
				}
				pending.Dispose();
				return gCnt;
			}
			else
				return 0;
		}

		// Modified recursive tree-walker starts with Child ZA of Selected Nuclide
		// If any Child branch does not have a stopping condition BR = 0, then report
		// all the descendents However, if there is a Child branch with a stopping 
		// condition then report Selected Nuclide and any others with a BR
		private void FindDaughters(int iZA)
		{
			// Clears the list, records the dropped nuclide itself, then walks its decay chain so
			// Daughters ends up holding the root followed by each descendant once.
			int idaughter1;
			bool Continue = true;
			// Clearing is needed because AddDaughter appends after the last nonzero entry left by
			// the previous drop.
			for(idaughter1=0; idaughter1<Daughters.GetUpperBound(0); idaughter1++) Daughters[idaughter1] =0;
			AddDaughter(iZA, ref Continue);
			WalkTree(ref iZA);	
		}

		/// <summary>
		/// Depth-first walk over up to three daughters per nuclide from Gbl.NucData. A daughter is
		/// followed only if its ZA and branching ratio are above zero and its ZA is not 6660000.
		/// </summary>
		private void WalkTree(ref int iZA)
		{
			int idaughter1;
			int idaughter2;
			int idaughter3;
			bool Continue = true;
			// A negative index means the ZA was not found in Gbl.NucData. The walk stops at
			// this nuclide and the rest of the tree is still visited.
			int s=Utils.IndexFromZA(iZA);
			if(s<0)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(" Bad iZA in routine WalkTree \nCan't find index of "+Utils.ZAtoElementName(iZA));
				return;
			}
			if(Gbl.NucData[s].iD1>0 && Gbl.NucData[s].iD1!=6660000 && Gbl.NucData[s].Br1>0)
			{
				idaughter1=Gbl.NucData[s].iD1; 
				AddDaughter(idaughter1, ref Continue);
				// Recursion continues only when AddDaughter reports the ZA as new. A nuclide
				// reached by two paths is therefore walked once, and a cycle cannot recurse
				// forever.
				if(Continue) WalkTree(ref idaughter1);
			}
			if(Gbl.NucData[s].iD2>0 && Gbl.NucData[s].iD2!=6660000 && Gbl.NucData[s].Br2>0)
			{
				idaughter2=Gbl.NucData[s].iD2;
				AddDaughter(idaughter2, ref Continue);
				if(Continue) WalkTree(ref idaughter2);
			}
			if(Gbl.NucData[s].iD3>0 && Gbl.NucData[s].iD3!=6660000 && Gbl.NucData[s].Br3>0)
			{
				idaughter3=Gbl.NucData[s].iD3;
				AddDaughter(idaughter3, ref Continue);
				if(Continue) WalkTree(ref idaughter3);
			}
			return;
		}

		// Find any dupes
		private void AddDaughter(int iZA, ref bool Continue)
		{
			// Scans the zero-terminated list. A duplicate sets Continue false and adds nothing.
			// Otherwise the ZA goes into the first free slot, or into the last slot when the scan
			// reaches the upper bound.
			int i=0;
			Continue = true;
			while(Daughters[i]>0 && i<Daughters.GetUpperBound(0))
			{
				if(Daughters[i] ==iZA)
				{
					Continue=false;
					return;
				}
				i++;
			}
			Daughters[i]=iZA;
		}

		/// <summary>
		/// Writes the current local time into LastEdit of header row 0 and commits only the Header
		/// table. A missing header row throws, and the error is only logged.
		/// </summary>
		private void UpdateHeader()
		{
			try
			{
				DateTime now = System.DateTime.Now;
				// The pattern gives a two-digit day, month abbreviation and four-digit year, then
				// 24-hour time. The whole text is upper-cased, so the month part depends on the
				// current culture.
				string h_Time = now.ToString("ddMMMyyyy HH:mm:ss").ToUpper();
				// Load the Header
				dsTgt.Tables["Header"].Rows[0].BeginEdit();
				dsTgt.Tables["Header"].Rows[0]["LastEdit"]=h_Time;
				dsTgt.Tables["Header"].Rows[0].EndEdit();
				// Committing the header keeps its edit out of CountTargetDataBaseChanges results
				// for the other tables.
				dsTgt.Tables["Header"].AcceptChanges();
			}
			catch (Exception ex)
			{
				if(LOUD)
					Err.HandleException(this.Name, ex);
				Console.WriteLine("UpdateHeader-W- " + ex.Message);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Target));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lbl_NuclideType = new System.Windows.Forms.Label();
			this.lbl_Uncertainty = new System.Windows.Forms.Label();
			this.lbl_HlifeUnits = new System.Windows.Forms.Label();
			this.lbl_Hlife = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.ButtonIndex = new System.Windows.Forms.RadioButton();
			this.ButtonBranch = new System.Windows.Forms.RadioButton();
			this.ButtonEnergy = new System.Windows.Forms.RadioButton();
			this.cmd_Dn = new System.Windows.Forms.Button();
			this.cmd_Up = new System.Windows.Forms.Button();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemAddIsotope = new System.Windows.Forms.MenuItem();
			this.menuItemEditIsotope = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteIsotope = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemIsotopeInfo = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItemTarget = new System.Windows.Forms.MenuItem();
			this.menuItemNewTargetLibrary = new System.Windows.Forms.MenuItem();
			this.menuItemOpenTarget = new System.Windows.Forms.MenuItem();
			this.menuItemSaveTarget = new System.Windows.Forms.MenuItem();
			this.menuItemSaveAsASCII = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentTargets = new System.Windows.Forms.MenuItem();
			this.menuItemRecentTarget1 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentTarget2 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentTarget3 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentTarget4 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentTarget5 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItemPageSetup = new System.Windows.Forms.MenuItem();
			this.menuItemPrint = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItemLibraryInfo = new System.Windows.Forms.MenuItem();
			this.menuItemNuclideInfo = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.menuItemEdit2 = new System.Windows.Forms.MenuItem();
			this.menuItemAddNuclide = new System.Windows.Forms.MenuItem();
			this.menuItemEditNuclide = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteNuclide = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItemAddGamma = new System.Windows.Forms.MenuItem();
			this.menuItemEditGamma = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteGamma = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItemResort = new System.Windows.Forms.MenuItem();
			this.menuItemSortEnergy = new System.Windows.Forms.MenuItem();
			this.menuItemSortBranch = new System.Windows.Forms.MenuItem();
			this.menuItemOptions = new System.Windows.Forms.MenuItem();
			this.menuItemOptionView = new System.Windows.Forms.MenuItem();
			this.menuItemOptionCopy = new System.Windows.Forms.MenuItem();
			this.menuItemOptionLibMan = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lbl_NuclideType);
			this.groupBox2.Controls.Add(this.lbl_Uncertainty);
			this.groupBox2.Controls.Add(this.lbl_HlifeUnits);
			this.groupBox2.Controls.Add(this.lbl_Hlife);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Location = new System.Drawing.Point(136, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(248, 430);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Nuclide";
			// 
			// lbl_NuclideType
			// 
			this.lbl_NuclideType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbl_NuclideType.Location = new System.Drawing.Point(86, 46);
			this.lbl_NuclideType.Name = "lbl_NuclideType";
			this.lbl_NuclideType.Size = new System.Drawing.Size(99, 24);
			this.lbl_NuclideType.TabIndex = 0;
			this.lbl_NuclideType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_Uncertainty
			// 
			this.lbl_Uncertainty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbl_Uncertainty.Location = new System.Drawing.Point(86, 84);
			this.lbl_Uncertainty.Name = "lbl_Uncertainty";
			this.lbl_Uncertainty.Size = new System.Drawing.Size(72, 24);
			this.lbl_Uncertainty.TabIndex = 0;
			this.lbl_Uncertainty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_HlifeUnits
			// 
			this.lbl_HlifeUnits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbl_HlifeUnits.Location = new System.Drawing.Point(168, 14);
			this.lbl_HlifeUnits.Name = "lbl_HlifeUnits";
			this.lbl_HlifeUnits.Size = new System.Drawing.Size(72, 24);
			this.lbl_HlifeUnits.TabIndex = 0;
			this.lbl_HlifeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_Hlife
			// 
			this.lbl_Hlife.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbl_Hlife.Location = new System.Drawing.Point(86, 14);
			this.lbl_Hlife.Name = "lbl_Hlife";
			this.lbl_Hlife.Size = new System.Drawing.Size(72, 24);
			this.lbl_Hlife.TabIndex = 0;
			this.lbl_Hlife.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.TabIndex = 8;
			this.label3.Text = "Uncertainty";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Nuclide Type";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Half-Life";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.ButtonIndex);
			this.groupBox4.Controls.Add(this.ButtonBranch);
			this.groupBox4.Controls.Add(this.ButtonEnergy);
			this.groupBox4.Controls.Add(this.cmd_Dn);
			this.groupBox4.Controls.Add(this.cmd_Up);
			this.groupBox4.Controls.Add(this.listBox2);
			this.groupBox4.Location = new System.Drawing.Point(8, 112);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(232, 305);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Gamma Rays";
			// 
			// ButtonIndex
			// 
			this.ButtonIndex.Appearance = System.Windows.Forms.Appearance.Button;
			this.ButtonIndex.AutoSize = true;
			this.ButtonIndex.Location = new System.Drawing.Point(165, 48);
			this.ButtonIndex.Name = "ButtonIndex";
			this.ButtonIndex.Size = new System.Drawing.Size(43, 23);
			this.ButtonIndex.TabIndex = 8;
			this.ButtonIndex.TabStop = true;
			this.ButtonIndex.Text = "Index";
			this.ButtonIndex.UseVisualStyleBackColor = true;
			this.ButtonIndex.Visible = false;
			this.ButtonIndex.Click += new System.EventHandler(this.Cmd_Index_Click);
			// 
			// ButtonBranch
			// 
			this.ButtonBranch.Appearance = System.Windows.Forms.Appearance.Button;
			this.ButtonBranch.AutoSize = true;
			this.ButtonBranch.Location = new System.Drawing.Point(83, 48);
			this.ButtonBranch.Name = "ButtonBranch";
			this.ButtonBranch.Size = new System.Drawing.Size(77, 23);
			this.ButtonBranch.TabIndex = 7;
			this.ButtonBranch.TabStop = true;
			this.ButtonBranch.Text = "Branch (g/d)";
			this.ButtonBranch.UseVisualStyleBackColor = true;
			this.ButtonBranch.Click += new System.EventHandler(this.Cmd_Branch_Click);
			// 
			// ButtonEnergy
			// 
			this.ButtonEnergy.Appearance = System.Windows.Forms.Appearance.Button;
			this.ButtonEnergy.AutoSize = true;
			this.ButtonEnergy.Location = new System.Drawing.Point(8, 48);
			this.ButtonEnergy.Name = "ButtonEnergy";
			this.ButtonEnergy.Size = new System.Drawing.Size(71, 23);
			this.ButtonEnergy.TabIndex = 6;
			this.ButtonEnergy.TabStop = true;
			this.ButtonEnergy.Text = "    Energy   ";
			this.ButtonEnergy.UseVisualStyleBackColor = true;
			this.ButtonEnergy.Click += new System.EventHandler(this.Cmd_Energy_Click);
			// 
			// cmd_Dn
			// 
			this.cmd_Dn.Enabled = false;
			this.cmd_Dn.Location = new System.Drawing.Point(200, 16);
			this.cmd_Dn.Name = "cmd_Dn";
			this.cmd_Dn.Size = new System.Drawing.Size(24, 24);
			this.cmd_Dn.TabIndex = 5;
			this.cmd_Dn.Text = "v";
			this.cmd_Dn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.cmd_Dn.Visible = false;
			this.cmd_Dn.Click += new System.EventHandler(this.Cmd_Dn_Click);
			// 
			// cmd_Up
			// 
			this.cmd_Up.Enabled = false;
			this.cmd_Up.Location = new System.Drawing.Point(168, 16);
			this.cmd_Up.Name = "cmd_Up";
			this.cmd_Up.Size = new System.Drawing.Size(24, 24);
			this.cmd_Up.TabIndex = 4;
			this.cmd_Up.Text = "^";
			this.cmd_Up.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmd_Up.Visible = false;
			this.cmd_Up.Click += new System.EventHandler(this.Cmd_Up_Click);
			// 
			// listBox2
			// 
			this.listBox2.ContextMenu = this.contextMenu2;
			this.listBox2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox2.ItemHeight = 16;
			this.listBox2.Location = new System.Drawing.Point(8, 80);
			this.listBox2.Name = "listBox2";
			this.listBox2.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBox2.Size = new System.Drawing.Size(216, 212);
			this.listBox2.TabIndex = 0;
			this.listBox2.SelectedIndexChanged += new System.EventHandler(this.ListBox2_SelectedIndexChanged);
			this.listBox2.DoubleClick += new System.EventHandler(this.listBox2_DoubleClick);
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAdd,
            this.menuItemEdit,
            this.menuItemDelete});
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "Add";
			this.menuItemAdd.Click += new System.EventHandler(this.MenuItemAdd_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.Text = "Edit";
			this.menuItemEdit.Click += new System.EventHandler(this.MenuItemEdit_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Index = 2;
			this.menuItemDelete.Text = "Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.MenuItemDelete_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listBox1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(120, 430);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Nuclides";
			// 
			// listBox1
			// 
			this.listBox1.AllowDrop = true;
			this.listBox1.ContextMenu = this.contextMenu1;
			this.listBox1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox1.ItemHeight = 16;
			this.listBox1.Location = new System.Drawing.Point(8, 24);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(104, 388);
			this.listBox1.TabIndex = 3;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
			this.listBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListBox1_DragDrop);
			this.listBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListBox1_DragEnter);
			this.listBox1.DragLeave += new System.EventHandler(this.ListBox1_DragLeave);
			this.listBox1.DoubleClick += new System.EventHandler(this.ListBox1_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAddIsotope,
            this.menuItemEditIsotope,
            this.menuItemDeleteIsotope,
            this.menuItem4,
            this.menuItemIsotopeInfo});
			// 
			// menuItemAddIsotope
			// 
			this.menuItemAddIsotope.Index = 0;
			this.menuItemAddIsotope.Text = "Add Nuclide";
			this.menuItemAddIsotope.Click += new System.EventHandler(this.MenuItemAddIsotope_Click);
			// 
			// menuItemEditIsotope
			// 
			this.menuItemEditIsotope.Index = 1;
			this.menuItemEditIsotope.Text = "Edit Nuclide";
			this.menuItemEditIsotope.Click += new System.EventHandler(this.MenuItemEditIsotope_Click);
			// 
			// menuItemDeleteIsotope
			// 
			this.menuItemDeleteIsotope.Index = 2;
			this.menuItemDeleteIsotope.Text = "Delete Nuclide";
			this.menuItemDeleteIsotope.Click += new System.EventHandler(this.MenuItemDeleteIsotope_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// 
			// menuItemIsotopeInfo
			// 
			this.menuItemIsotopeInfo.Index = 4;
			this.menuItemIsotopeInfo.Text = "Nuclide Information";
			this.menuItemIsotopeInfo.Click += new System.EventHandler(this.MenuItemIsotopeInfo_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemTarget,
            this.menuItemEdit2,
            this.menuItemOptions});
			// 
			// menuItemTarget
			// 
			this.menuItemTarget.Index = 0;
			this.menuItemTarget.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNewTargetLibrary,
            this.menuItemOpenTarget,
            this.menuItemSaveTarget,
            this.menuItem7,
            this.menuItemRecentTargets,
            this.menuItem13,
            this.menuItemPageSetup,
            this.menuItemPrint,
            this.menuItem10,
            this.menuItemLibraryInfo,
            this.menuItemNuclideInfo,
            this.menuItem1,
            this.menuItemClose});
			this.menuItemTarget.Text = "&Target";
			// 
			// menuItemNewTargetLibrary
			// 
			this.menuItemNewTargetLibrary.Index = 0;
			this.menuItemNewTargetLibrary.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItemNewTargetLibrary.Text = "New Target Library";
			this.menuItemNewTargetLibrary.Click += new System.EventHandler(this.MenuItemNewTargetLibrary_Click);
			// 
			// menuItemOpenTarget
			// 
			this.menuItemOpenTarget.Index = 1;
			this.menuItemOpenTarget.Text = "&Open Target Library";
			this.menuItemOpenTarget.Click += new System.EventHandler(this.MenuItemOpenASCIITarget_Click);
			// 
			// menuItemSaveTarget
			// 
			this.menuItemSaveTarget.Index = 2;
			this.menuItemSaveTarget.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSaveAsASCII});
			this.menuItemSaveTarget.Text = "&Save Target As";
			// 
			// menuItemSaveAsASCII
			// 
			this.menuItemSaveAsASCII.Index = 0;
			this.menuItemSaveAsASCII.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem3});
			this.menuItemSaveAsASCII.Text = "ASCII";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "By Nuclide";
			this.menuItem2.Click += new System.EventHandler(this.MenuItemSaveAsASCIIbyNuclide_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "By Energy";
			this.menuItem3.Click += new System.EventHandler(this.MenuItemSaveAsASCIIbyEnergy_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "-";
			// 
			// menuItemRecentTargets
			// 
			this.menuItemRecentTargets.Index = 4;
			this.menuItemRecentTargets.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRecentTarget1,
            this.menuItemRecentTarget2,
            this.menuItemRecentTarget3,
            this.menuItemRecentTarget4,
            this.menuItemRecentTarget5});
			this.menuItemRecentTargets.Text = "Recent Targets";
			// 
			// menuItemRecentTarget1
			// 
			this.menuItemRecentTarget1.Index = 0;
			this.menuItemRecentTarget1.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
			this.menuItemRecentTarget1.Tag = "1";
			this.menuItemRecentTarget1.Text = "&1";
			this.menuItemRecentTarget1.Click += new System.EventHandler(this.MenuItemRecentTargets_Click);
			// 
			// menuItemRecentTarget2
			// 
			this.menuItemRecentTarget2.Index = 1;
			this.menuItemRecentTarget2.Shortcut = System.Windows.Forms.Shortcut.CtrlF2;
			this.menuItemRecentTarget2.Tag = "2";
			this.menuItemRecentTarget2.Text = "&2";
			this.menuItemRecentTarget2.Click += new System.EventHandler(this.MenuItemRecentTargets_Click);
			// 
			// menuItemRecentTarget3
			// 
			this.menuItemRecentTarget3.Index = 2;
			this.menuItemRecentTarget3.Shortcut = System.Windows.Forms.Shortcut.CtrlF3;
			this.menuItemRecentTarget3.Tag = "3";
			this.menuItemRecentTarget3.Text = "&3";
			this.menuItemRecentTarget3.Click += new System.EventHandler(this.MenuItemRecentTargets_Click);
			// 
			// menuItemRecentTarget4
			// 
			this.menuItemRecentTarget4.Index = 3;
			this.menuItemRecentTarget4.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
			this.menuItemRecentTarget4.Tag = "4";
			this.menuItemRecentTarget4.Text = "&4";
			this.menuItemRecentTarget4.Click += new System.EventHandler(this.MenuItemRecentTargets_Click);
			// 
			// menuItemRecentTarget5
			// 
			this.menuItemRecentTarget5.Index = 4;
			this.menuItemRecentTarget5.Shortcut = System.Windows.Forms.Shortcut.CtrlF5;
			this.menuItemRecentTarget5.Tag = "5";
			this.menuItemRecentTarget5.Text = "&5";
			this.menuItemRecentTarget5.Click += new System.EventHandler(this.MenuItemRecentTargets_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 5;
			this.menuItem13.Text = "-";
			// 
			// menuItemPageSetup
			// 
			this.menuItemPageSetup.Index = 6;
			this.menuItemPageSetup.Text = "Page Setup";
			this.menuItemPageSetup.Visible = false;
			this.menuItemPageSetup.Click += new System.EventHandler(this.MenuItemPageSetup_Click);
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.Index = 7;
			this.menuItemPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuItemPrint.Text = "&Print";
			this.menuItemPrint.Visible = false;
			this.menuItemPrint.Click += new System.EventHandler(this.MenuItemPrint_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 8;
			this.menuItem10.Text = "-";
			this.menuItem10.Visible = false;
			// 
			// menuItemLibraryInfo
			// 
			this.menuItemLibraryInfo.Index = 9;
			this.menuItemLibraryInfo.Text = "&Library Information...";
			this.menuItemLibraryInfo.Click += new System.EventHandler(this.MenuItemLibraryInfo_Click);
			// 
			// menuItemNuclideInfo
			// 
			this.menuItemNuclideInfo.Index = 10;
			this.menuItemNuclideInfo.Text = "&Nuclide Information...";
			this.menuItemNuclideInfo.Click += new System.EventHandler(this.MenuItemNuclideInfo_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 11;
			this.menuItem1.Text = "-";
			this.menuItem1.Visible = false;
			// 
			// menuItemClose
			// 
			this.menuItemClose.Index = 12;
			this.menuItemClose.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItemClose.Text = "Close Target Window";
			this.menuItemClose.Visible = false;
			this.menuItemClose.Click += new System.EventHandler(this.MenuItemClose_Click);
			// 
			// menuItemEdit2
			// 
			this.menuItemEdit2.Index = 1;
			this.menuItemEdit2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAddNuclide,
            this.menuItemEditNuclide,
            this.menuItemDeleteNuclide,
            this.menuItem18,
            this.menuItemAddGamma,
            this.menuItemEditGamma,
            this.menuItemDeleteGamma,
            this.menuItem22,
            this.menuItemResort});
			this.menuItemEdit2.Text = "Edit";
			// 
			// menuItemAddNuclide
			// 
			this.menuItemAddNuclide.Index = 0;
			this.menuItemAddNuclide.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
			this.menuItemAddNuclide.Text = "Add Nuclide...";
			this.menuItemAddNuclide.Click += new System.EventHandler(this.MenuItemAddNuclide_Click);
			// 
			// menuItemEditNuclide
			// 
			this.menuItemEditNuclide.Index = 1;
			this.menuItemEditNuclide.Text = "Edit Nuclide...";
			this.menuItemEditNuclide.Click += new System.EventHandler(this.MenuItemEditNuclide_Click);
			// 
			// menuItemDeleteNuclide
			// 
			this.menuItemDeleteNuclide.Index = 2;
			this.menuItemDeleteNuclide.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			this.menuItemDeleteNuclide.Text = "Delete Nuclide";
			this.menuItemDeleteNuclide.Click += new System.EventHandler(this.MenuItemDeleteNuclide_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 3;
			this.menuItem18.Text = "-";
			// 
			// menuItemAddGamma
			// 
			this.menuItemAddGamma.Index = 4;
			this.menuItemAddGamma.Shortcut = System.Windows.Forms.Shortcut.ShiftIns;
			this.menuItemAddGamma.Text = "Add Gamma Ray...";
			this.menuItemAddGamma.Click += new System.EventHandler(this.MenuItemAddGamma_Click);
			// 
			// menuItemEditGamma
			// 
			this.menuItemEditGamma.Index = 5;
			this.menuItemEditGamma.Text = "Edit Gamma Ray...";
			this.menuItemEditGamma.Click += new System.EventHandler(this.MenuItemEditGamma_Click);
			// 
			// menuItemDeleteGamma
			// 
			this.menuItemDeleteGamma.Index = 6;
			this.menuItemDeleteGamma.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
			this.menuItemDeleteGamma.Text = "Delete Gamma Ray";
			this.menuItemDeleteGamma.Click += new System.EventHandler(this.MenuItemDeleteGamma_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 7;
			this.menuItem22.Text = "-";
			// 
			// menuItemResort
			// 
			this.menuItemResort.Index = 8;
			this.menuItemResort.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSortEnergy,
            this.menuItemSortBranch});
			this.menuItemResort.Text = "Resort Gammas by";
			// 
			// menuItemSortEnergy
			// 
			this.menuItemSortEnergy.Index = 0;
			this.menuItemSortEnergy.Text = "Energy";
			this.menuItemSortEnergy.Click += new System.EventHandler(this.MenuItemSortEnergy_Click);
			// 
			// menuItemSortBranch
			// 
			this.menuItemSortBranch.Index = 1;
			this.menuItemSortBranch.Text = "Branching Ratio";
			this.menuItemSortBranch.Click += new System.EventHandler(this.MenuItemSortBranch_Click);
			// 
			// menuItemOptions
			// 
			this.menuItemOptions.Index = 2;
			this.menuItemOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOptionView,
            this.menuItemOptionCopy,
            this.menuItemOptionLibMan});
			this.menuItemOptions.Text = "Options";
			// 
			// menuItemOptionView
			// 
			this.menuItemOptionView.Index = 0;
			this.menuItemOptionView.Text = "View / Print...";
			this.menuItemOptionView.Click += new System.EventHandler(this.MenuItemOptionView_Click);
			// 
			// menuItemOptionCopy
			// 
			this.menuItemOptionCopy.Index = 1;
			this.menuItemOptionCopy.Text = "Copy / Report...";
			this.menuItemOptionCopy.Click += new System.EventHandler(this.MenuItemOptionCopy_Click);
			// 
			// menuItemOptionLibMan
			// 
			this.menuItemOptionLibMan.Index = 2;
			this.menuItemOptionLibMan.Text = "Other...";
			this.menuItemOptionLibMan.Click += new System.EventHandler(this.MenuItemOptionLibMan_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			// 
			// Frm_Target
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(390, 443);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Frm_Target";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Target Library";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Target_Closing);
			this.Load += new System.EventHandler(this.Frm_Target_Load);
			this.Move += new System.EventHandler(this.Frm_Target_Move);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion -- Windows Form Designer Generated Code --
	}
}
