/*
 * Builds the main window, whose menu holds four language items and an Options item. At load it
 * hands over to setts.loadOptions and then relabels the Language menu from setts.listLang. Each
 * language item writes its Tag code into the shared setts.lang and relabels the menu the same way.
 * The Options item opens the Options dialog modally, so the main window waits until that dialog
 * closes.
 */
using System;
using System.Windows.Forms;

namespace TextToExcel
{
    /// <summary>
    /// Main window: takes the saved look at load, picks the interface language and opens the
    /// Options dialog from its menu.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {

        public Form1()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arabicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frenchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spanishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;

        private void Form1_Load(object sender, EventArgs e)
        {
            // Runs once the window is among the open forms, so it takes the saved look too.
            setts.loadOptions();
            langFix();
        }

        /// <summary>
        /// Each language item holds its code in Tag.
        /// </summary>
        private void languageItem_Click(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to menu items whose Tag is a string;
            // the four language items carry e, a, f and s.
            setts.lang = (string)((ToolStripMenuItem)sender).Tag;
            langFix();
        }

        /// <summary>
        /// The language blocks of setts.listLang start at 0 (English), 68 (Arabic), 110 (French)
        /// and 152 (Spanish); "Language" is the second label of each.
        /// </summary>
        private void langFix()
        {
            // Any code other than a, f or s, including e, keeps the English block at 0; for French
            // start becomes 110, so the label read is listLang[111].
            int start = 0;
            if (setts.lang == "a")
            {
                start = 68;
            }
            if (setts.lang == "f")
            {
                start = 110;
            }
            if (setts.lang == "s")
            {
                start = 152;
            }
            languageToolStripMenuItem.Text = setts.listLang[start + 1];
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks here until the dialog closes, which is what lets the tests answer
            // it from a timer.
            new Options().ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so the check keeps Dispose from
            // failing on it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(600, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.arabicToolStripMenuItem,
            this.frenchToolStripMenuItem,
            this.spanishToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Tag = "e";
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.languageItem_Click);
            // 
            // arabicToolStripMenuItem
            // 
            this.arabicToolStripMenuItem.Name = "arabicToolStripMenuItem";
            this.arabicToolStripMenuItem.Tag = "a";
            this.arabicToolStripMenuItem.Text = "العربية";
            this.arabicToolStripMenuItem.Click += new System.EventHandler(this.languageItem_Click);
            // 
            // frenchToolStripMenuItem
            // 
            this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
            this.frenchToolStripMenuItem.Tag = "f";
            this.frenchToolStripMenuItem.Text = "Français";
            this.frenchToolStripMenuItem.Click += new System.EventHandler(this.languageItem_Click);
            // 
            // spanishToolStripMenuItem
            // 
            this.spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
            this.spanishToolStripMenuItem.Tag = "s";
            this.spanishToolStripMenuItem.Text = "Español";
            this.spanishToolStripMenuItem.Click += new System.EventHandler(this.languageItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "Options/Preferences";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Text To Excel";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
