/*
 * Shows an options window where the user picks a background-image mode and the background and text
 * colors. Each choice is kept in its own small text file in a Settings folder under the current
 * working directory, and is applied at once to every open form. On load the form creates any
 * missing settings files and reads them in a fixed order. It then selects the matching radio
 * button, takes the stored colors and relabels itself for the current language. After that, each
 * radio button, color button and the image button writes its setting straight to disk, and the
 * shared colBKG and colFRG fields track the chosen colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace TextToExcel
{
    public class Options : System.Windows.Forms.Form  
    {

        public Options()
        {
            InitializeComponent();
        }
        int loaded = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnBKGCustom;
        private System.Windows.Forms.RadioButton rdbBKGCustom;
        private System.Windows.Forms.RadioButton rdbBKGNone;
        private System.Windows.Forms.RadioButton rdbBKGDefault;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnBKGColor;
        private System.Windows.Forms.Button btnTxtColor;
        private System.Windows.Forms.ColorDialog colDlg;
        private System.Windows.Forms.OpenFileDialog ofd;

        /// <summary>
        /// Hands MyColors to the professional renderer, so menu items it draws get these gradient
        /// colors and keep the base table's colors for everything else.
        /// </summary>
        class MyRenderer : ToolStripProfessionalRenderer
        {
            public MyRenderer() : base(new MyColors()) { }
        }

        /// <summary>
        /// Overrides only three colors: a selected menu item shades from black to blue, and a
        /// pressed item's gradient begins in blue.
        /// </summary>
        class MyColors : ProfessionalColorTable
        {
            public override System.Drawing.Color MenuItemSelectedGradientBegin
            {
                get { return System.Drawing.Color.Black; }
            }

            public override System.Drawing.Color MenuItemSelectedGradientEnd
            {
                get { return System.Drawing.Color.Blue; }
            }

            public override System.Drawing.Color MenuItemPressedGradientBegin
            {
                get { return System.Drawing.Color.Blue; }
            }
        }
        private void Settings_Load(object sender, EventArgs e)
        {
            loaded = 1;
            // Mirroring runs before langFix, so the group boxes are already right-to-left when the
            // Arabic captions are set.
            if (setts.lang == "a")
            {
                rtlGroupBox(true);
            }

            // Settings are read relative to the current working directory, not the executable's
            // folder. A missing Settings folder is created, as loadOptions does.
            string path = System.IO.Directory.GetCurrentDirectory() + @"\Settings\";
            System.IO.Directory.CreateDirectory(path);
            // Empty files are created so the ReadAllText calls below find a file to read on the
            // first run.
            if (!System.IO.File.Exists(path + "Img.dalderel.com.cfg"))
            {
                System.IO.File.Create(path + "Img.dalderel.com.cfg").Close();
            }
            
            if (!System.IO.File.Exists(path + "CBKG.dalderel.com.cfg"))
            {
                System.IO.File.Create(path + "CBKG.dalderel.com.cfg").Close();
            }
            if (!System.IO.File.Exists(path + "CFRG.dalderel.com.cfg"))
            {
                System.IO.File.Create(path + "CFRG.dalderel.com.cfg").Close();
            }
               
            // The order of these three reads fixes the indices used below: 0 is the image mode, 1
            // the background color and 2 the text color.
            OptionsList.Add(System.IO.File.ReadAllText(path + "Img.dalderel.com.cfg"));
            OptionsList.Add(System.IO.File.ReadAllText(path + "CBKG.dalderel.com.cfg"));
            OptionsList.Add(System.IO.File.ReadAllText(path + "CFRG.dalderel.com.cfg"));
            // Any content other than these three codes leaves the designer's choice, Default,
            // checked.
            if (OptionsList[0] == "0")
            {
                this.rdbBKGDefault.Checked = true;
            }
            else if (OptionsList[0] == "1")
            {
                this.rdbBKGCustom.Checked = true;
            }
            else if (OptionsList[0] == "2")
            {
                this.rdbBKGNone.Checked = true;
            }

            // The colors are HTML color strings in the form ColorTranslator.ToHtml writes them in
            // the color button handlers.
            this.BackColor = System.Drawing.ColorTranslator.FromHtml(OptionsList[1]);
            this.ForeColor = System.Drawing.ColorTranslator.FromHtml(OptionsList[2]);
            // Only the form's direct children, the two group boxes, become transparent so the
            // form's background image shows through them; the controls inside keep their own back
            // color.
            foreach (Control ctr in this.Controls)
            {
                ctr.BackColor = System.Drawing.Color.Transparent;
            }
   
            colBKG = this.BackColor;
            colFRG = this.ForeColor;
            // Called directly because the designer already checks Default, and setting Checked to
            // its current value raises no CheckedChanged. This also writes the mode back to
            // Img.dalderel.com.cfg.
            rdbChanged();
            langFix();
        }
        /// <summary>
        /// Only one of these independent checks can match. A language code other than these four
        /// leaves the English captions set by the designer.
        /// </summary>
        private void langFix()
        {
            if (setts.lang == "e")
            {
                groupBox2.Text = "Background image";
                groupBox4.Text = "Colors";
                rdbBKGDefault.Text = "Default";
                rdbBKGCustom.Text = "Custom";
                rdbBKGNone.Text = "None";
                btnBKGColor.Text = "Background color";
                btnTxtColor.Text = "Text color";



            }
             if (setts.lang == "a")
             {
            groupBox2.Text = "صورة الخلفية";
            groupBox4.Text = "الألوان";
            rdbBKGDefault.Text = "الافتراضى";
            rdbBKGCustom.Text = "مخصص";
            rdbBKGNone.Text = "غير موجودة";
            btnBKGColor.Text = "لون الخلفية";
            btnTxtColor.Text = "لون الخط";

    }
             if (setts.lang == "f")
             {
            groupBox2.Text = "Image de fond";
            groupBox4.Text = "Couleurs";
            rdbBKGDefault.Text = "Défaut";
            rdbBKGCustom.Text = "Personnalisé";
            rdbBKGNone.Text = "Aucune";
            btnBKGColor.Text = "La couleur de fond";
            btnTxtColor.Text = "Couleur du texte";

             }
             if (setts.lang == "s")
             {

                 groupBox2.Text = "Imagen de fondo";
                 groupBox4.Text = "Colores";
                 rdbBKGDefault.Text = "Defecto";
                 rdbBKGCustom.Text = "Personalizada";
                 rdbBKGNone.Text = "Ninguna";
                 btnBKGColor.Text = "Color del fondo";
                 btnTxtColor.Text = "Color del texto";
             }

        }
        private void saveOptions()
        {
        }
        /// <summary>
        /// Copies the form's present colors into the shared color fields, as the end of
        /// Settings_Load does.
        /// </summary>
        private void GetcurrentColors()
        {
            colBKG = this.BackColor;
            colFRG = this.ForeColor;
        }
        /// <summary>
        /// Cancelling the dialog changes nothing. WriteAllText needs the Settings folder that
        /// Settings_Load creates, or it throws.
        /// </summary>
        private void btnBKGColor_Click(object sender, EventArgs e)
        {
            if (colDlg.ShowDialog() == DialogResult.OK)
            {
                string path = System.IO.Directory.GetCurrentDirectory() + @"\Settings\";
                colBKG = colDlg.Color;
                System.IO.File.WriteAllText(path + "CBKG.dalderel.com.cfg", System.Drawing.ColorTranslator.ToHtml(colBKG));
                // Application.OpenForms includes this window, so it is recolored along with the
                // rest.
                foreach (Form frm in Application.OpenForms)
                {
                    frm.BackColor = colBKG;
                }

            }
        }
        private void btnTxtColor_Click(object sender, EventArgs e)
        {
            if (colDlg.ShowDialog() == DialogResult.OK)
            {
                string path = System.IO.Directory.GetCurrentDirectory() + @"\Settings\";
                colFRG = colDlg.Color;
                System.IO.File.WriteAllText(path + "CFRG.dalderel.com.cfg", System.Drawing.ColorTranslator.ToHtml(colFRG));
                this.ForeColor = colFRG;
                // Only each form's direct child controls are set here; deeper controls show the
                // new color only where they inherit it and set no color of their own.
                foreach (Form frm in Application.OpenForms)
                {
                    foreach (Control ctr in frm.Controls)
                    {
                        ctr.ForeColor = colFRG;
                    }
                }
            }
        }

        private void rdbBKGNone_CheckedChanged(object sender, EventArgs e)
        {
            rdbChanged();
        }

        private void rdbBKGDefault_CheckedChanged(object sender, EventArgs e)
        {
            rdbChanged();
        }

        private void rdbBKGCustom_CheckedChanged(object sender, EventArgs e)
        {
            rdbChanged();
        }
        /// <summary>
        /// Acts on whichever radio button is checked and stores its code, 0 for Default, 1 for
        /// Custom or 2 for None, in the image-mode file that Settings_Load reads. Checking one
        /// button also unchecks another, so one click can run this twice.
        /// </summary>
        private void rdbChanged()
        {
            if (rdbBKGNone.Checked)
            {
                this.btnBKGCustom.Visible = false;
                foreach (Form frm in Application.OpenForms)
                {
                    frm.BackgroundImage = null;
                }
                string path = System.IO.Directory.GetCurrentDirectory() + @"\Settings\";
                System.IO.File.WriteAllText(path + "Img.dalderel.com.cfg", "2");
            }

            else if (rdbBKGCustom.Checked)
            {
                string path = System.IO.Directory.GetCurrentDirectory() + @"\Settings\";
                System.IO.File.WriteAllText(path + "Img.dalderel.com.cfg", "1");
                this.btnBKGCustom.Visible = true;
                // BKG is the copy that btnBKGCustom_Click makes of the user's chosen image. Until
                // one exists, Custom shows the same embedded picture as Default.
                if (System.IO.File.Exists(path + "BKG"))
                {
                    foreach (Form frm in Application.OpenForms)
                    {
                        frm.BackgroundImage = setts.readPicture(path + "BKG");
                        frm.BackgroundImageLayout = ImageLayout.Stretch;

                    }
                }
                else
                {
                    foreach (Form frm in Application.OpenForms)
                    {
                        Assembly assem = Assembly.GetExecutingAssembly();
                        // A new Bitmap is built from the embedded resource for each form, so no
                        // two forms share one image object.
                        Bitmap img = new Bitmap(assem.GetManifestResourceStream("TextToExcel.Resources.bkg.jpg"));
                        frm.BackgroundImage = img;
                        frm.BackgroundImageLayout = ImageLayout.Stretch;

                    }
                }
            }
            else if (rdbBKGDefault.Checked)
            {
                // The "..." button for picking an image is shown only while Custom is checked, so
                // btnBKGCustom_Click can run only in Custom mode.
                this.btnBKGCustom.Visible = false;
                foreach (Form frm in Application.OpenForms)
                {
                    Assembly assem = Assembly.GetExecutingAssembly();
                    Bitmap img = new Bitmap(assem.GetManifestResourceStream("TextToExcel.Resources.bkg.jpg"));
                    frm.BackgroundImage = img;
                    frm.BackgroundImageLayout = ImageLayout.Stretch;

                }
                string path = System.IO.Directory.GetCurrentDirectory() + @"\Settings\";
                System.IO.File.WriteAllText(path + "Img.dalderel.com.cfg", "0");
            }
        }

        /// <summary>
        /// Images are cleared from all forms before the chosen file overwrites BKG; rdbChanged then
        /// loads the new BKG onto every form through the Custom branch.
        /// </summary>
        private void btnBKGCustom_Click(object sender, EventArgs e)
        {
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (Form frm in Application.OpenForms)
                {
                    frm.BackgroundImage = null;
                }
                string path = System.IO.Directory.GetCurrentDirectory() + @"\Settings\BKG";

                System.IO.File.Copy(ofd.FileName, path, true);


                rdbChanged();
            }
        }

        /// <summary>
        /// Filled once per Settings_Load with the raw text of the three settings files; the fields
        /// below get their values at load and in the color handlers.
        /// </summary>
        private List<string> OptionsList = new List<string>();
        private Color colBKG = new Color();
        private Color colFRG = new Color();
        /// <summary>
        /// Mirrors each group box horizontally within the form, with 30 extra pixels of margin, and
        /// mirrors each child within its group box. For a radio button at X 16 and 100 wide inside
        /// a 194-wide group box, right is 116 and the new X is 194 - 116 = 78.
        /// </summary>
        private void rtlGroupBox(bool rtl)
        {
            int parentWidth, left, width, right;
            parentWidth = left = width = right = 0;
            foreach (Control ctl in this.Controls)
            {
                // The full type name must match exactly, so a control derived from GroupBox is
                // left unmoved.
                if (ctl.GetType().ToString() == "System.Windows.Forms.GroupBox")
                {
                    parentWidth = this.Width;
                    left = ctl.Location.X;
                    width = ctl.Width;
                    right = width + left +30;
                    // The group box's new left edge is the form's outer Width minus its right edge
                    // plus 30.
                    ctl.Location = new System.Drawing.Point(parentWidth - right, ctl.Location.Y);

                    if (rtl)
                    {
                        ctl.RightToLeft = RightToLeft.Yes;
                    }
                    else
                    {
                        ctl.RightToLeft = RightToLeft.No;
                    }


                    foreach (Control ctln in ctl.Controls)
                    {
                        parentWidth = ctl.Width;
                        left = ctln.Location.X;
                        width = ctln.Width;
                        right = width + left;
                        ctln.Location = new System.Drawing.Point(parentWidth - right, ctln.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container when managed resources are released, then
        /// lets the base form finish its own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both group boxes and their controls, the color and file dialogs, and the form's
        /// own settings. It also wires the Click, CheckedChanged and Load handlers, and marks
        /// Default as the checked radio button.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnBKGCustom = new System.Windows.Forms.Button();
            this.rdbBKGCustom = new System.Windows.Forms.RadioButton();
            this.rdbBKGNone = new System.Windows.Forms.RadioButton();
            this.rdbBKGDefault = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnBKGColor = new System.Windows.Forms.Button();
            this.btnTxtColor = new System.Windows.Forms.Button();
            this.colDlg = new System.Windows.Forms.ColorDialog();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnBKGCustom);
            this.groupBox2.Controls.Add(this.rdbBKGCustom);
            this.groupBox2.Controls.Add(this.rdbBKGNone);
            this.groupBox2.Controls.Add(this.rdbBKGDefault);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(13, 13);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(194, 126);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Background image";
            // 
            // btnBKGCustom
            // 
            this.btnBKGCustom.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.btnBKGCustom.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnBKGCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBKGCustom.Location = new System.Drawing.Point(118, 59);
            this.btnBKGCustom.Margin = new System.Windows.Forms.Padding(6);
            this.btnBKGCustom.Name = "btnBKGCustom";
            this.btnBKGCustom.Size = new System.Drawing.Size(45, 29);
            this.btnBKGCustom.TabIndex = 3;
            this.btnBKGCustom.Text = "...";
            this.btnBKGCustom.UseVisualStyleBackColor = true;
            this.btnBKGCustom.Click += new System.EventHandler(this.btnBKGCustom_Click);
            // 
            // rdbBKGCustom
            // 
            this.rdbBKGCustom.Location = new System.Drawing.Point(16, 59);
            this.rdbBKGCustom.Margin = new System.Windows.Forms.Padding(4);
            this.rdbBKGCustom.Name = "rdbBKGCustom";
            this.rdbBKGCustom.Size = new System.Drawing.Size(74, 23);
            this.rdbBKGCustom.TabIndex = 2;
            this.rdbBKGCustom.Text = "Custom";
            this.rdbBKGCustom.UseVisualStyleBackColor = true;
            this.rdbBKGCustom.CheckedChanged += new System.EventHandler(this.rdbBKGCustom_CheckedChanged);
            // 
            // rdbBKGNone
            // 
            this.rdbBKGNone.Location = new System.Drawing.Point(16, 90);
            this.rdbBKGNone.Margin = new System.Windows.Forms.Padding(4);
            this.rdbBKGNone.Name = "rdbBKGNone";
            this.rdbBKGNone.Size = new System.Drawing.Size(100, 23);
            this.rdbBKGNone.TabIndex = 4;
            this.rdbBKGNone.Text = "None";
            this.rdbBKGNone.UseVisualStyleBackColor = true;
            this.rdbBKGNone.CheckedChanged += new System.EventHandler(this.rdbBKGNone_CheckedChanged);
            // 
            // rdbBKGDefault
            // 
            this.rdbBKGDefault.Checked = true;
            this.rdbBKGDefault.Location = new System.Drawing.Point(16, 28);
            this.rdbBKGDefault.Margin = new System.Windows.Forms.Padding(4);
            this.rdbBKGDefault.Name = "rdbBKGDefault";
            this.rdbBKGDefault.Size = new System.Drawing.Size(100, 23);
            this.rdbBKGDefault.TabIndex = 1;
            this.rdbBKGDefault.TabStop = true;
            this.rdbBKGDefault.Text = "Default";
            this.rdbBKGDefault.UseVisualStyleBackColor = true;
            this.rdbBKGDefault.CheckedChanged += new System.EventHandler(this.rdbBKGDefault_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnBKGColor);
            this.groupBox4.Controls.Add(this.btnTxtColor);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(215, 13);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(194, 126);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Colors";
            // 
            // btnBKGColor
            // 
            this.btnBKGColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.btnBKGColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnBKGColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBKGColor.Location = new System.Drawing.Point(16, 29);
            this.btnBKGColor.Margin = new System.Windows.Forms.Padding(6);
            this.btnBKGColor.Name = "btnBKGColor";
            this.btnBKGColor.Size = new System.Drawing.Size(162, 38);
            this.btnBKGColor.TabIndex = 5;
            this.btnBKGColor.Text = "Background color";
            this.btnBKGColor.UseVisualStyleBackColor = true;
            this.btnBKGColor.Click += new System.EventHandler(this.btnBKGColor_Click);
            // 
            // btnTxtColor
            // 
            this.btnTxtColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.btnTxtColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnTxtColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTxtColor.Location = new System.Drawing.Point(16, 79);
            this.btnTxtColor.Margin = new System.Windows.Forms.Padding(6);
            this.btnTxtColor.Name = "btnTxtColor";
            this.btnTxtColor.Size = new System.Drawing.Size(162, 38);
            this.btnTxtColor.TabIndex = 6;
            this.btnTxtColor.Text = "Text color";
            this.btnTxtColor.UseVisualStyleBackColor = true;
            this.btnTxtColor.Click += new System.EventHandler(this.btnTxtColor_Click);
            // 
            // ofd
            // 
            this.ofd.Filter = "Image files|*.jpg;*.jpeg;*.bmp;*.png;*.tiff;*.gif";
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Aqua;
            this.ClientSize = new System.Drawing.Size(426, 148);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Options";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
