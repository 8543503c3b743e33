using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using SegreChart;
using Xunit;

// The tests of both programs open forms and set process-wide state (environment, static settings):
// they run one class at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// The Library Manager jobs, driven through the forms' own handlers (under Xvfb), and the
	/// rules they rest on. Modal dialogs are answered by a timer (see Answer).
	/// </summary>
	[Collection("LibraryManager")]
	public class LibraryManagerTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "lmtest-" + Guid.NewGuid().ToString("N"));
		readonly List<Form> forms = new List<Form>();
		readonly List<string> dialogs = new List<string>();

		public LibraryManagerTests()
		{
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			CONST.MetaOffset = 300;
		}

		public void Dispose()
		{
			foreach (Form f in forms.Concat(new[] { Frm_Target.GetInstance })) if (f != null && !f.IsDisposed) f.Dispose();
			try { Directory.Delete(dir, true); } catch { }
		}

		// ---------- helpers ----------

		static string Shipped(string rel)
		{
			for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, rel))) return Path.Combine(d.FullName, rel);
			throw new FileNotFoundException(rel);
		}

		string MakeDb(string name, string sql)
		{
			string db = Path.Combine(dir, name);
			using (SqliteConnection c = new SqliteConnection("Data Source=" + db))
			{
				c.Open();
				using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
			}
			return db;
		}

		string MasterDb() { return MakeDb("master.db", File.ReadAllText(Shipped("SegreChart/data/MasterLibrary.sql"))); }

		static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
		}

		static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		static void Click(object o, string handler) { Call(o, handler, o, EventArgs.Empty); }

		/// <summary>Runs action while answer handles each modal dialog (its text is logged).</summary>
		void Answer(Action action, Func<Form, DialogResult> answer = null)
		{
			Timer t = new Timer { Interval = 100 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!f.Modal || !f.Visible) continue;
					string text = f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
					if (f is Frm_Output) text = ((Frm_Output)f).RichTextBox.Text;
					dialogs.Add(text);
					DialogResult r = answer == null ? DialogResult.OK : answer(f);
					if (f.Visible) f.DialogResult = r;
				}
			};
			t.Start();
			try { action(); } finally { t.Stop(); t.Dispose(); }
		}

		/// <summary>Starts the program as Main does, with an INI file and a source .db.</summary>
		Frm_Source Start(string db, params string[] ini)
		{
			string product = typeof(Frm_Source).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
			string appData = Path.Combine(dir, "Example Nuclear Software", "SpectrumViewer", product);
			Directory.CreateDirectory(appData);
			File.WriteAllLines(Path.Combine(appData, product + ".ini"), ini);
			Frm_Source.SourceCommandLineArg = db;
			Frm_Source src = new Frm_Source();
			forms.Add(src);
			Answer(() => { src.Show(); Application.DoEvents(); });
			return src;
		}

		static Frm_Target Target { get { return (Frm_Target)Frm_Target.GetInstance; } }

		void Drop(string nuclide)
		{
			DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.Text, nuclide), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
			Answer(() => Call(Target, "ListBox1_DragDrop", Target, e));
		}

		static DataSet Tgt { get { return Get<DataSet>(Target, "dsTgt"); } }
		static List<string> Items(object form, string list) { return Get<ListBox>(form, list).Items.Cast<object>().Select(o => o.ToString()).ToList(); }

		// ---------- jobs ----------

		[Fact]
		public void StartReadsIniOpensCommandLineSourceAndBrowsesByTypedName()
		{
			Frm_Source src = Start(MasterDb(), "[Parameters]", "SortFlag=BRANCH", "NumGammas=5");
			Assert.Equal(CONST.SortFlag.BRANCH, Frm_Options.SortMode);
			Assert.Equal(5, Frm_Options.GammasToReport);
			Assert.Contains("master.db", src.Text);
			Assert.True(Target.Visible);
			Assert.True(Target.Left >= src.Left + src.Width / 2);
			Assert.Equal(16, Items(src, "listBox1").Count);

			Get<TextBox>(src, "txt_Nuclide").Text = "cs137";
			Click(src, "Cmd_Go_Click");
			Assert.Equal("Cs-137", Get<ListBox>(src, "listBox1").Text);
			Assert.StartsWith("30.08", Get<Label>(src, "lbl_HalfLife").Text);
			Assert.Equal("Years", Get<Label>(src, "lbl_HL_Units").Text);
			Assert.Equal("661.66", Items(src, "listBox2")[0].Trim().Split(' ')[0]);
			Click(src, "Cmd_Energy_Click");
			Assert.Equal("31.82", Items(src, "listBox2")[0].Trim().Split(' ')[0]);

			Get<TextBox>(src, "txt_Nuclide").Text = "Ar-41";
			Click(src, "Cmd_Go_Click");
			Assert.StartsWith("109.6", Get<Label>(src, "lbl_HalfLife").Text);
			Assert.Equal("Minutes", Get<Label>(src, "lbl_HL_Units").Text);
			Assert.Empty(dialogs);
		}

		[Fact]
		public void DropCopiesDaughtersWithTopNAndThresholdOptions()
		{
			Frm_Source src = Start(MasterDb(), "[Parameters]", "NumGammas=2", "EnergyThreshold=100",
				"[Library_Manager]", "CopyDaughters=True", "PromptIfNoGammas=False");
			Drop("Cs-137");
			Drop("Na-22");	// its daughter Ne-22 is the first row of the library
			Assert.Empty(dialogs);
			Assert.Equal(new[] { "Cs-137", "Ba-137m", "Ba-137", "Na-22", "Ne-22" }, Tgt.Tables["Nuclides"].Rows.Cast<DataRow>().Select(r => (string)r["Isotope"]));
			float[] cs = Tgt.Tables["Gammas"].Select("ZA = 550137").Select(r => (float)r["Energy"]).ToArray();
			Assert.Equal(new[] { 661.657f }, cs);	// X-rays below 100 keV left out
			Assert.Equal(2, Tgt.Tables["Gammas"].Select("ZA = 110022").Length);
			Assert.EndsWith("*", Target.Text);
			Answer(() => src.Close(), f => DialogResult.No);	// "exit without saving?" No keeps both open
			Assert.StartsWith("The data library has been modified!", dialogs.Single());
			Assert.False(Frm_Source.TargetClosed);
			Assert.True(src.Visible);
		}

		[Fact]
		public void TargetEditsAddEditDeleteNuclideAndLines()
		{
			Start(MasterDb());
			Answer(() => Click(Target, "MenuItemAddNuclide_Click"), f =>
			{
				Get<TextBox>(f, "txt_Nuclide").Text = "Co-60";
				Click(f, "Cmd_Accept_Click");
				return DialogResult.OK;
			});
			Assert.Equal(new[] { "Co-60" }, Items(Target, "listBox1"));
			Answer(() => Click(Target, "MenuItemEditNuclide_Click"), f =>
			{
				Get<TextBox>(f, "txt_Halflife").Text = "5.27";
				Get<ComboBox>(f, "cmb_Units").SelectedIndex = 4;
				Click(f, "Cmd_Accept_Click");
				return DialogResult.OK;
			});
			DataRow co = Tgt.Tables["Nuclides"].Rows[0];
			Assert.Equal(5.27f, (float)co["Halflife"]);
			Assert.Equal(5, (int)co["HalflifeUnits"]);
			Answer(() => Click(Target, "MenuItemAddGamma_Click"), f => { Click(f, "Cmd_Cancel_Click"); return DialogResult.Cancel; });
			foreach (string line in new[] { "1332.49 0.9998", "1173.228 0.9985" })
				Answer(() => Click(Target, "MenuItemAddGamma_Click"), f =>
				{
					Get<TextBox>(f, "txt_Energy").Text = line.Split(' ')[0];
					Get<TextBox>(f, "txt_Branch").Text = line.Split(' ')[1];
					Click(f, "Cmd_Accept_Click");
					return DialogResult.OK;
				});
			Click(Target, "Cmd_Energy_Click");
			Assert.Equal(2, Items(Target, "listBox2").Count);
			Assert.StartsWith("1173.23", Items(Target, "listBox2")[0].Trim());

			Get<ListBox>(Target, "listBox2").SelectedIndex = 0;
			Target.Text = Target.Text.TrimEnd('*');
			Answer(() => Click(Target, "MenuItemEditGamma_Click"), f =>	// Accept keeps an edit open: Cancel leaves
			{
				Get<TextBox>(f, "txt_Branch").Text = "0.5";
				Click(f, "Cmd_Accept_Click");
				Click(f, "Cmd_Cancel_Click");
				return DialogResult.Cancel;
			});
			Assert.Equal(0.5f, (float)Tgt.Tables["Gammas"].Select("Energy < 1200")[0]["BranchingRatio"]);
			Assert.Equal(1173.228f, (float)Tgt.Tables["Gammas"].Select("Energy < 1200")[0]["Energy"]);
			Assert.Contains("0.50000", Items(Target, "listBox2")[0]);
			Assert.EndsWith("*", Target.Text);

			Get<ListBox>(Target, "listBox2").SelectedIndex = 0;
			Answer(() => Click(Target, "MenuItemDeleteGamma_Click"), f => DialogResult.Yes);
			Assert.Single(Items(Target, "listBox2"));
			Answer(() => Click(Target, "MenuItemDeleteNuclide_Click"), f => DialogResult.Yes);
			Assert.Empty(Items(Target, "listBox1"));
			Assert.Equal(0, Tgt.Tables["Gammas"].Rows.Count);
			Assert.EndsWith("*", Target.Text);
		}

		[Fact]
		public void SaveByNuclideAndByEnergyThenOpenFromMenuRecentAndCommandLine()
		{
			string db = MasterDb();
			Start(db, "[Parameters]", "NumGammas=0");
			Drop("Co-60");
			Drop("Ba-137m");
			Tgt.Tables["Nuclides"].Rows[1]["sType"] = "I";
			foreach (bool byNuclide in new[] { true, false })
			{
				string file = Path.Combine(dir, "target" + byNuclide + ".txt");
				Call(Target, "BuildEnergyIndex");
				string err;
				Assert.True(Library_Manager.ASCII_IO.WriteASCIILibrary(Tgt, file, byNuclide, out err), err);

				Answer(() => Click(Target, "MenuItemNewTargetLibrary_Click"), f => DialogResult.No);	// "save your work?"
				Assert.Empty(Items(Target, "listBox1"));
				Answer(() => Call(Target, "MenuItemRecentTargets_Click", new MenuItem("&1 " + file), EventArgs.Empty));
				Assert.Equal(new[] { "Co-60 ", "Ba-137m" }, Items(Target, "listBox1"));
				Assert.Equal("Target Library:  " + Path.GetFileName(file), Target.Text);
				DataRow[] g = Tgt.Tables["Gammas"].Select("ZA = 270060", "Energy");
				Assert.Equal(new[] { 7.48f, 347.14f, 826.10f, 1173.23f, 1332.49f }, g.Select(r => (float)r["Energy"]));
				Assert.Equal(1332.49f, (float)g[3]["Ag1"]);
				Assert.True((bool)g[0]["f2"] && !(bool)g[0]["f1"] && (bool)g[4]["f1"]);	// X-ray, gamma
				DataRow ba = Tgt.Tables["Nuclides"].Select("ZA = 560437")[0];
				Assert.Equal(153.12f, (float)ba["Halflife"], 2);
				Assert.Equal("I", ba["sType"]);
				Assert.True((bool)ba["f3"] && (bool)Tgt.Tables["Nuclides"].Rows[0]["f1"]);	// GenMap: fission, thermal n
			}
			// A blank line before the header is passed over; a nuclide line that does not parse
			// (an unknown symbol) fails the read.
			string saved = File.ReadAllText(Path.Combine(dir, "targetTrue.txt"));
			string blank = Path.Combine(dir, "blank.txt"), bad = Path.Combine(dir, "bad.txt");
			File.WriteAllText(blank, "\n" + saved.Substring(saved.IndexOf("\t2\t")));
			File.WriteAllText(bad, saved.Replace("\tBa\t", "\tQq\t"));
			Answer(() => Call(Target, "MenuItemRecentTargets_Click", new MenuItem("&1 " + blank), EventArgs.Empty));
			Assert.Equal(new[] { "Co-60 ", "Ba-137m" }, Items(Target, "listBox1"));
			Answer(() => Call(Target, "MenuItemRecentTargets_Click", new MenuItem("&1 " + bad), EventArgs.Empty));
			Assert.Equal("Target Library:  None", Target.Text);
			Assert.Contains(dialogs, d => d.StartsWith("Error reading data in Library: " + bad));
			// A saved empty library opens again, empty.
			Answer(() => Click(Target, "MenuItemNewTargetLibrary_Click"), f => DialogResult.No);
			string empty = Path.Combine(dir, "empty.txt"), error;
			Assert.True(Library_Manager.ASCII_IO.WriteASCIILibrary(Tgt, empty, true, out error), error);
			Answer(() => Call(Target, "MenuItemRecentTargets_Click", new MenuItem("&1 " + empty), EventArgs.Empty));
			Assert.Equal("Target Library:  empty.txt", Target.Text);
			Target.Dispose();
			Frm_Target.TargetCommandLineArg = Path.Combine(dir, "targetTrue.txt");
			try { Start(db); }
			finally { Frm_Target.TargetCommandLineArg = null; }
			Assert.Equal(2, Items(Target, "listBox1").Count);
		}

		[Fact]
		public void ReportsLibraryInfoAboutAndWhatsNew()
		{
			Frm_Source src = Start(MasterDb());
			Get<ListBox>(src, "listBox1").SelectedIndex = 4;	// Co-60
			Answer(() => Click(src, "MenuItemNuclideInfo_Click"));
			Assert.Contains("Daughter: Ni-60", dialogs.Last());
			Assert.Contains("1332.49", dialogs.Last());
			Answer(() => Click(src, "MenuItemLibraryInfo_Click"));
			Assert.Contains("Nuclides:       16", dialogs.Last());
			Drop("Co-60");
			Answer(() => Click(Target, "MenuItemNuclideInfo_Click"));
			Assert.Contains("1173.23", dialogs.Last());
			Answer(() => Click(Target, "MenuItemLibraryInfo_Click"));
			Assert.Contains("Gammas:         5", dialogs.Last());
			Answer(() => Click(src, "MenuItemAbout_Click"));
			Answer(() => Click(src, "menuItemWhatsNew_Click"));
			Assert.StartsWith("What's New", dialogs.Last());
			Assert.Equal(6, dialogs.Count);
		}

		[Fact]
		public void OptionsPagesAndCloseKeepSettingsInIni()
		{
			Frm_Source src = Start(MasterDb());
			Answer(() => Click(src, "MenuItemOptionsCopy_Click"), f =>
			{
				Assert.Equal(1, Get<TabControl>(f, "tabControl1").SelectedIndex);
				Get<RadioButton>(f, "report_20").Checked = true;
				Get<CheckBox>(f, "copyDaughters").Checked = true;
				return DialogResult.OK;
			});
			Answer(() => Click(src, "MenuItemOptionsLibMan_Click"), f =>
			{
				Assert.Equal(2, Get<TabControl>(f, "tabControl1").SelectedIndex);
				Get<CheckBox>(f, "link").Checked = false;
				return DialogResult.OK;
			});
			Answer(() => src.Close());	// writes the INI
			Frm_Options.GammasToReport = 0; Frm_Options.CopyDaughters = false; Frm_Options.Link = true;
			INI.Read();
			Assert.Equal(20, Frm_Options.GammasToReport);
			Assert.True(Frm_Options.CopyDaughters);
			Assert.False(Frm_Options.Link);
			Assert.Equal(Path.Combine(dir, "master.db"), Frm_Source.SourceLibraryFileName);
		}

		// ---------- rules and error paths ----------

		[Fact]
		public void ShippedSqlLoadsAsMasterAndMissingOrBrokenInputFails()
		{
			Database db = new Database();
			Assert.True(db.CreateConnection(MasterDb()));
			Assert.True(db.OpenConnection());
			Assert.True(db.IsMaster());
			DataSet ds = new DataSet();
			db.AddTable(ds, "Nuclides", "SELECT * FROM [Nuclides] ORDER BY iZA");
			Assert.Equal(16, ds.Tables["Nuclides"].Rows.Count);
			Assert.IsType<float>(ds.Tables["Nuclides"].Rows[1]["Hlife"]);	// the (float) cast of LoadSourceDataSet
			foreach (DataRow r in ds.Tables["Nuclides"].Rows)
				Assert.Equal(Convert.ToInt32(r["iZA"]), Utils.TextToiZA((string)r["Isotope"]));
			Assert.ThrowsAny<Exception>(() => db.AddTable(ds, "X", "SELECT * FROM [NoSuchTable]"));
			db.CloseConnection(true);

			string missing = Path.Combine(dir, "missing.db");
			Assert.False(new Database().CreateConnection(missing));
			Assert.False(File.Exists(missing));
		}

		[Fact]
		public void NonMasterLibraryIsRefused()
		{
			Frm_Source src = Start(MasterDb());
			string other = MakeDb("target.db", "CREATE TABLE Header (Reserved TEXT, CreationDate TEXT, LastEdit TEXT, metaOffset INTEGER);"
				+ "CREATE TABLE Nuclides (ZA INTEGER, Isotope TEXT, Halflife REAL, HalflifeUnits INTEGER);"
				+ "INSERT INTO Nuclides VALUES (270060, 'Co-60', 5.27, 5);");
			Database db = new Database();
			db.CreateConnection(other);
			db.OpenConnection();
			Assert.False(db.IsMaster());
			db.CloseConnection(true);
			Answer(() => Call(src, "OpenSourceLibrary", other));
			Assert.Contains("master.db", src.Text);
			Assert.Equal(16, Frm_Source.dsSrc.Tables["Nuclides"].Rows.Count);
			Assert.Equal(Path.Combine(dir, "master.db"), Frm_Source.recentSourceNames[0]);
			Answer(() => Call(src, "MenuItemRecentSources_Click", new MenuItem("&1 " + Frm_Source.recentSourceNames[0]), EventArgs.Empty));
			Assert.Equal(16, Frm_Source.dsSrc.Tables["Nuclides"].Rows.Count);
		}

		[Fact]
		public void NewTargetSchemaHasHeaderRowTypesAndDefaults()
		{
			DataSet ds = Database.MakeNewTargetDataSet();
			Assert.Single(ds.Tables["Header"].Rows);
			DataTable n = ds.Tables["Nuclides"];
			Assert.Equal(new[] { "Isotope", "ZA", "Z", "A", "Halflife", "HalflifeUnits" }, n.Columns.Cast<DataColumn>().Take(6).Select(c => c.ColumnName));
			Assert.Equal(typeof(int), n.Columns["P1"].DataType);
			Assert.Equal(typeof(float), n.Columns["BR1"].DataType);
			Assert.Equal(typeof(bool), n.Columns["f16"].DataType);
			Assert.Equal(typeof(float), ds.Tables["Gammas"].Columns["Energy"].DataType);
			Assert.Equal(typeof(int), ds.Tables["Gammas"].Columns["SortIndex"].DataType);
			Assert.True(ds.Tables["Gammas"].Columns.Contains("mBM"));
			Assert.True(ds.Tables["Betas"].Columns.Contains("AvgEnergy"));
			foreach (DataTable t in ds.Tables)
				foreach (DataColumn c in t.Columns)
					Assert.False(c.DefaultValue is DBNull, t.TableName + "." + c.ColumnName);
		}

		[Fact]
		public void IniFileReaderRoundTripMissingFileAndNullValue()
		{
			string path = Path.Combine(dir, "x.ini");
			IniFile.IniFileReader ini = new IniFile.IniFileReader(path, true);
			Assert.Null(ini.AllItemsInSection("Parameters"));
			ini.SetIniValue("Parameters", "NumGammas", "10");
			ini.SetIniValue("Parameters", "Recent1", "a.db");
			ini.SetIniValue("Other", "Key", "x=y");
			ini.SetIniValue("parameters", "numgammas", "15");
			ini.SetIniValue("Parameters", "Recent1", null);
			ini.OutputFilename = path;
			ini.Save();
			ini = new IniFile.IniFileReader(path, true);
			Assert.Equal(new[] { "numgammas=15" }, ini.AllItemsInSection("PARAMETERS").Cast<string>());
			Assert.Equal(new[] { "Key=x=y" }, ini.AllItemsInSection("Other").Cast<string>());
			Assert.Throws<IniFile.IniFileReaderNotInitializedException>(() => new IniFile.IniFileReader(null, true).Save());
		}
	}
}
