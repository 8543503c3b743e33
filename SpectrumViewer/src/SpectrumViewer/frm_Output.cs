/*
 * Shows text passed in through the form's Tag in a rich text box and offers copying, page setup
 * and printing. Printing splits either the whole text or the current selection into lines held in
 * an Envelope. The Envelope's cursor persists across PrintPage calls, so each call draws the next
 * page's lines. A new Envelope must be built before each print or preview run, because only
 * construction resets the cursor. The PrintPage handler is detached and then reattached each time,
 * so it runs once per page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Text;

namespace SpectrumViewer
{
    public class frm_Output : System.Windows.Forms.Form
    {
        // Printer support
        private Envelope page;
        private RichTextBox richTextBoxResults;
        private MenuStrip menuStrip1;
        private PageSetupDialog pageSetupDialog1;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDocument printDoc;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem pageSetupToolStripMenuItem;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem menuItemCopy;
        private ToolStripSeparator toolStripMenuItem2;
        private System.ComponentModel.IContainer components = null;
        private class Envelope // envelope the print page document
        {
            internal string[] linesToPrint; // string containing lines to print
            internal int lineCounter; // The next line to print
            /// <summary>
            /// Splitting on either character means a "\r\n" pair leaves an empty element between
            /// two lines, which prints as a blank line. Empty text gives a single empty line.
            /// </summary>
            internal Envelope(string text)
            {
                char[] ch = { '\n', '\r' }; // dividers
                linesToPrint = text.Split(ch); // split
                lineCounter = 0; // point to the top
            }
        }// end private class Envelope

        public frm_Output()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Replaces the PrintDocument built in InitializeComponent.
            printDoc = new PrintDocument();
            printDoc.DocumentName = "SpectrumViewer Analysis Output";
            try
            {
                // Margins are in hundredths of an inch. Reading DefaultPageSettings can throw when
                // no printer is available, and in that case the default margins stay in place.
                printDoc.DefaultPageSettings.Margins.Left = 30;
                printDoc.DefaultPageSettings.Margins.Right = 50;
            }
            catch
            {
                // No biggie if this doesn't get set
            }
        }
        private void frm_Output_Load(object sender, EventArgs e)
        {
            StringBuilder outPut;

            // Tag must hold a StringBuilder before the form loads. Any other type fails the cast,
            // and a null Tag fails at ToString.
            outPut = (StringBuilder)Tag;
            richTextBoxResults.Text = outPut.ToString();
        }
        private void menuItemCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Copies the whole text whatever was selected before, and the selection is left as
                // select-all.
                richTextBoxResults.SelectAll();
                richTextBoxResults.Copy();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void PageSetupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Changes go into printDoc's DefaultPageSettings, so later print runs use them.
            pageSetupDialog1.Document = printDoc;
            pageSetupDialog1.ShowDialog();
        }

        private void PrintPreviewToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // do output using a Print Dialog
            InitializePrintPreviewDialog();
            // Building a new Envelope resets its cursor to the first line.
            if (String.IsNullOrEmpty(richTextBoxResults.SelectedText))
                page = new Envelope(richTextBoxResults.Text);
            else page = new Envelope(richTextBoxResults.SelectedText);
            printPreviewDialog1.Document = printDoc;
            printPreviewDialog1.ShowDialog();
        }

        private void InitializePrintPreviewDialog()
        {
            // Create a new PrintPreviewDialog using constructor.
            printPreviewDialog1 = new PrintPreviewDialog();
            // Set dialog size.
            printPreviewDialog1.ClientSize =
            new Size(400, 300);
            // Set dialog location.
            printPreviewDialog1.Location = new Point(29, 29);
            // Set the name.
            printPreviewDialog1.Name = "printPreviewDialog1";

            // Associates the event-handling method with the
            // document's PrintPage event.
            printDoc.PrintPage -= new PrintPageEventHandler(PdPrintPageEventHandler);
            // Removing the handler first means it stays attached only once across repeated calls,
            // since removing a delegate that is not attached does nothing.
            printDoc.PrintPage += new PrintPageEventHandler(PdPrintPageEventHandler);

            // Set the minimum size the dialog can be resized to.
            printPreviewDialog1.MinimumSize = new Size(375, 250);

            // Set the UseAntiAlias property to true, which will allow the
            // operating system to smooth fonts.
            printPreviewDialog1.UseAntiAlias = true;
        }
        private void PrintToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            PrintDialog printDialog1 = new PrintDialog();
            // The text to print is chosen from the text box's selection below, not from the range
            // picked in this dialog.
            printDialog1.AllowSelection = true;
            printDialog1.Document = printDoc;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (String.IsNullOrEmpty(richTextBoxResults.SelectedText))
                        page = new Envelope(richTextBoxResults.Text);
                    else page = new Envelope(richTextBoxResults.SelectedText);

                    // Set a PrintPage event 
                    printDoc.PrintPage -= new PrintPageEventHandler(PdPrintPageEventHandler);
                    printDoc.PrintPage += new PrintPageEventHandler(PdPrintPageEventHandler);
                    // Send the printer to print!
                    printDoc.Print();
                }
                catch (Exception ex)
                {
                    // Any failure while printing is shown in a message box instead of being
                    // raised.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        // this is where we output the text to the print document
        private void PdPrintPageEventHandler(object sender, PrintPageEventArgs ev)
        {
            float fontHeight = 0, yPos = 0;
            int lineCounter = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            String line = null;
            Font printFont = new Font("Courier New", 10);
            // Despite its name, this holds how many lines fit in the margin area. For example, a
            // margin 900 units tall with 15-unit lines gives 60, so 60 lines print; a fractional
            // 60.5 allows 61.
            fontHeight = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            // GetUpperBound(0) is Length - 1, so the loop also stops after the last line.
            while (lineCounter < fontHeight && page.lineCounter <= page.linesToPrint.GetUpperBound(0))
            {
                line = page.linesToPrint[page.lineCounter];
                yPos = topMargin + (lineCounter * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                lineCounter++;
                page.lineCounter++;
            }
            // Setting HasMorePages to true makes the PrintDocument raise PrintPage again,
            // continuing from page.lineCounter.
            if (page.lineCounter < page.linesToPrint.Length) ev.HasMorePages = true;
            else ev.HasMorePages = false;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The printDoc and printPreviewDialog1 made here are replaced at run time, the first in
        /// the constructor and the second on each preview. The Print Preview item starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Output));
            this.richTextBoxResults = new RichTextBox();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.menuItemCopy = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.pageSetupToolStripMenuItem = new ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new ToolStripMenuItem();
            this.printToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.printDoc = new PrintDocument();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxResults
            // 
            this.richTextBoxResults.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.richTextBoxResults.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxResults.Location = new Point(12, 27);
            this.richTextBoxResults.Name = "richTextBoxResults";
            this.richTextBoxResults.Size = new Size(777, 398);
            this.richTextBoxResults.TabIndex = 0;
            this.richTextBoxResults.Text = "";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(801, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemCopy,
            this.toolStripMenuItem1,
            this.pageSetupToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Name = "menuItemCopy";
            this.menuItemCopy.Size = new Size(152, 22);
            this.menuItemCopy.Text = "Copy";
            this.menuItemCopy.Click += new EventHandler(this.menuItemCopy_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(149, 6);
            // 
            // pageSetupToolStripMenuItem
            // 
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Size = new Size(152, 22);
            this.pageSetupToolStripMenuItem.Text = "Page Setup...";
            this.pageSetupToolStripMenuItem.Click += new EventHandler(this.PageSetupToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new Size(152, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview...";
            this.printPreviewToolStripMenuItem.Visible = false;
            this.printPreviewToolStripMenuItem.Click += new EventHandler(this.PrintPreviewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new Size(152, 22);
            this.printToolStripMenuItem.Text = "Print...";
            this.printToolStripMenuItem.Click += new EventHandler(this.PrintToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(149, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // frm_Output
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(801, 437);
            this.Controls.Add(this.richTextBoxResults);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimizeBox = false;
            this.Name = "frm_Output";
            this.Text = "Peak Scan Results";
            this.Load += new EventHandler(this.frm_Output_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
