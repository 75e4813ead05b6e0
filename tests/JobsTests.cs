/*
 * Runs xunit tests against the main window and the Options dialog inside a real Windows Forms
 * message loop. Each test gets a temporary folder with a Settings subfolder, makes it the current
 * directory, starts Form1 and clicks its private menu items through reflection. Modal dialogs are
 * handled by Answer, which polls the open forms on a timer while the modal call blocks and
 * rethrows any failure once that call returns. The checks read the settings files and compare
 * colours, pictures, labels and positions on the forms.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

// The code reads Settings from the current directory, which all tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextToExcel.Tests
{
    /// <summary>
    /// Each test runs in a fresh working folder with the main window started as Program does.
    /// </summary>
    public class JobsTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor changes directory, so home is the folder
        /// Dispose must return to.
        /// </summary>
        readonly string home = Directory.GetCurrentDirectory();
        /// <summary>
        /// A random name under the temp path gives each test its own folder, created with its
        /// Settings subfolder in the constructor.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string settings;
        Form1 main;

        public JobsTests()
        {
            settings = Path.Combine(dir, "Settings");
            Directory.CreateDirectory(settings);
            Directory.SetCurrentDirectory(dir);
            // setts.lang is reached through the type and survives from one test to the next, so
            // each test starts from English.
            setts.lang = "e";
        }

        public void Dispose()
        {
            // ToArray copies the list first, since disposing a form removes it from
            // Application.OpenForms while it is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Dispose();
            }
            // The folder is left before it is deleted; the recursive delete removes the settings
            // files and the pictures too.
            Directory.SetCurrentDirectory(home);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Throws when the file is missing, so a passing read also proves the file was created.
        /// </summary>
        string Cfg(string name) => File.ReadAllText(Path.Combine(settings, name + ".dalderel.com.cfg"));

        void Start()
        {
            main = new Form1();
            main.Show();
            // DoEvents handles pending messages from Show before the test inspects the window.
            Application.DoEvents();
        }

        /// <summary>
        /// PerformClick raises the same Click handler a mouse click would.
        /// </summary>
        void Click(string item) => Field<ToolStripMenuItem>(main, item).PerformClick();

        /// <summary>
        /// Passing true searches nested containers such as group boxes; [0] throws when no control
        /// has the name.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// GetField returns null for a wrong name, so a misspelt field fails here with a
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Runs open, which shows a modal form, and answers that form from a timer once it is
        /// shown; the form is closed afterwards unless the answer did so.
        /// </summary>
        static void Answer(Action open, Action<Form> answer)
        {
            // Forms already open are remembered, so the tick can tell the new modal form apart
            // from the main window.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Exception failed = null;
            // The Windows Forms timer ticks on the UI thread inside the modal loop that open
            // starts, so the answer can use the controls directly.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                // Until the modal form is visible, each tick returns and the timer keeps polling
                // every 100 ms.
                if (shown == null)
                {
                    return;
                }
                // Stopping first keeps a later tick from taking a second form, such as a common
                // dialog the answer opens with its own Answer.
                timer.Stop();
                try
                {
                    answer(shown);
                }
                catch (Exception ex)
                {
                    // The exception is kept here instead of escaping the event handler, and is
                    // rethrown after open returns.
                    failed = ex;
                }
                // Closing the form ends the modal call that open is blocked in; a form the answer
                // already closed is left alone.
                if (shown.Visible)
                {
                    shown.Close();
                }
            };
            timer.Start();
            open();
            timer.Dispose();
            if (failed != null)
            {
                // ExceptionDispatchInfo keeps the original stack trace of the failed assertion.
                ExceptionDispatchInfo.Capture(failed).Throw();
            }
        }

        void WithOptions(Action<Options> answer) =>
            Answer(() => Click("optionsToolStripMenuItem"), form => answer((Options)form));

        /// <summary>
        /// Clicks a button of the dialog and answers the common dialog it opens with the button
        /// named answer, after fill has entered a value.
        /// </summary>
        static void AnswerDialog(Button button, string answer, Action<Form> fill)
        {
            Answer(button.PerformClick, form =>
            {
                fill(form);
                // Buttons are matched by caption, so answer must equal the common dialog's text
                // exactly, such as Open, OK or Cancel.
                form.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
            });
        }

        static Bitmap Embedded() =>
            new Bitmap(typeof(Form1).Assembly.GetManifestResourceStream("TextToExcel.Resources.bkg.jpg"));

        static void AssertShows(Bitmap expected, Image shown)
        {
            Bitmap bitmap = Assert.IsType<Bitmap>(shown);
            Assert.Equal(expected.Size, bitmap.Size);
            // Only the size and the pixel at (1,1) are compared, so two pictures of equal size
            // with the same colour there count as the same.
            Assert.Equal(expected.GetPixel(1, 1).ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
        }

        string Picture(string name, Color color)
        {
            string path = Path.Combine(dir, name);
            // A 30 by 20 picture filled with one colour, so any pixel identifies it.
            using (Bitmap bitmap = new Bitmap(30, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void StartAppliesTheSavedLook()
        {
            File.WriteAllText(Path.Combine(settings, "CBKG.dalderel.com.cfg"), "#336699");
            File.WriteAllText(Path.Combine(settings, "CFRG.dalderel.com.cfg"), "#FFFF00");
            // Img holds the background mode; these tests pair 0 with the embedded picture, 1 with
            // the copied BKG file and 2 with no picture.
            File.WriteAllText(Path.Combine(settings, "Img.dalderel.com.cfg"), "0");
            Start();
            Assert.Equal(ColorTranslator.FromHtml("#336699").ToArgb(), main.BackColor.ToArgb());
            Assert.Equal(ColorTranslator.FromHtml("#FFFF00").ToArgb(), main.ForeColor.ToArgb());
            AssertShows(Embedded(), main.BackgroundImage);

            // Loading again applies the files as they are now.
            File.WriteAllText(Path.Combine(settings, "CBKG.dalderel.com.cfg"), "#800000");
            File.WriteAllText(Path.Combine(settings, "Img.dalderel.com.cfg"), "2");
            // Calling loadOptions directly, not through Load, shows that it rereads the files and
            // applies them to the window already open.
            setts.loadOptions();
            Assert.Equal(ColorTranslator.FromHtml("#800000").ToArgb(), main.BackColor.ToArgb());
            Assert.Null(main.BackgroundImage);
        }

        [Fact]
        public void StartInAnEmptyFolderCreatesTheSettingsFiles()
        {
            Directory.Delete(settings);
            Start();
            // Joining the three reads checks in one assertion that every file exists and is empty.
            Assert.Equal("", Cfg("Img") + Cfg("CBKG") + Cfg("CFRG"));
            Assert.Null(main.BackgroundImage);

            // Options makes the folder again when it has gone since the start.
            Directory.Delete(settings, true);
            // Cfg throws when a file is missing, so passing means the dialog recreated Settings
            // and both colour files.
            WithOptions(dialog => Assert.Equal("", Cfg("CBKG") + Cfg("CFRG")));
        }

        [Fact]
        public void BackgroundModeIsWrittenAndShown()
        {
            string picture = Picture("pic.png", Color.Red);
            // BKG has no extension; it is the file the custom mode shows.
            File.Copy(picture, Path.Combine(settings, "BKG"));
            Start();
            WithOptions(dialog =>
            {
                Assert.Equal("0", Cfg("Img"));
                // Each radio change writes Img at once, while the dialog is still open, and
                // updates the main window's background.
                Find<RadioButton>(dialog, "rdbBKGNone").Checked = true;
                Assert.Equal("2", Cfg("Img"));
                Assert.Null(main.BackgroundImage);
                Find<RadioButton>(dialog, "rdbBKGCustom").Checked = true;
                Assert.Equal("1", Cfg("Img"));
                AssertShows(new Bitmap(picture), main.BackgroundImage);
                Find<RadioButton>(dialog, "rdbBKGDefault").Checked = true;
                Assert.Equal("0", Cfg("Img"));
                AssertShows(Embedded(), main.BackgroundImage);
            });
        }

        [Fact]
        public void CustomPictureIsCopiedAndShown()
        {
            string picture = Picture("chosen.png", Color.Lime);
            Start();
            WithOptions(dialog =>
            {
                Find<RadioButton>(dialog, "rdbBKGCustom").Checked = true;
                // Mono's dialog opens where it was last used, a folder an earlier test deleted, and
                // can deadlock if Open is clicked while it makes thumbnails of the pictures it
                // lists: it opens on a folder with no picture.
                Field<OpenFileDialog>(dialog, "ofd").InitialDirectory = settings;
                // The file name box is the one that can be typed in.
                AnswerDialog(Find<Button>(dialog, "btnBKGCustom"), "Open",
                    form => form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = picture);
                // The chosen file is copied byte for byte into Settings as BKG.
                Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(settings, "BKG")));
                AssertShows(new Bitmap(picture), main.BackgroundImage);
                AssertShows(new Bitmap(picture), dialog.BackgroundImage);
            });
        }

        /// <summary>
        /// Read as Control, as the dialog sets it: Mono's ToolStrip hides ForeColor with its own.
        /// </summary>
        void TopLevelControlsHaveForeColor(Color color) =>
            Assert.All(main.Controls.Cast<Control>(), c => Assert.Equal(color.ToArgb(), c.ForeColor.ToArgb()));

        [Fact]
        public void ColoursAreSavedAndApplied()
        {
            Start();
            WithOptions(dialog =>
            {
                ColorDialog colours = Field<ColorDialog>(dialog, "colDlg");
                // The fill sets Color on the dialog's own ColorDialog field before OK, so the
                // handler reads that colour as the choice.
                AnswerDialog(Find<Button>(dialog, "btnBKGColor"), "OK", form => colours.Color = Color.Maroon);
                // ColorTranslator.ToHtml gives the name for a named colour such as Maroon, so that
                // name is the expected file text.
                Assert.Equal(ColorTranslator.ToHtml(Color.Maroon), Cfg("CBKG"));
                Assert.Equal(Color.Maroon.ToArgb(), main.BackColor.ToArgb());
                AnswerDialog(Find<Button>(dialog, "btnTxtColor"), "OK", form => colours.Color = Color.Yellow);
                Assert.Equal(ColorTranslator.ToHtml(Color.Yellow), Cfg("CFRG"));
                TopLevelControlsHaveForeColor(Color.Yellow);
                // The dialog's own group box takes the text colour too.
                Assert.Equal(Color.Yellow.ToArgb(), Find<GroupBox>(dialog, "groupBox2").ForeColor.ToArgb());

                // A cancelled dialog changes neither file nor form.
                AnswerDialog(Find<Button>(dialog, "btnBKGColor"), "Cancel", form => colours.Color = Color.Blue);
                AnswerDialog(Find<Button>(dialog, "btnTxtColor"), "Cancel", form => colours.Color = Color.Blue);
                Assert.Equal(ColorTranslator.ToHtml(Color.Maroon) + ColorTranslator.ToHtml(Color.Yellow), Cfg("CBKG") + Cfg("CFRG"));
                Assert.Equal(Color.Maroon.ToArgb(), main.BackColor.ToArgb());
                TopLevelControlsHaveForeColor(Color.Yellow);
            });
        }

        [Fact]
        public void LanguageMenuRelabelsTheWindowAndTheOptions()
        {
            Start();
            Click("frenchToolStripMenuItem");
            // Langue is listLang[111], the second label of the French block that starts at 110.
            Assert.Equal("Langue", Field<ToolStripMenuItem>(main, "languageToolStripMenuItem").Text);
            WithOptions(dialog =>
            {
                Assert.Equal("Image de fond", Find<GroupBox>(dialog, "groupBox2").Text);
                Assert.Equal("Couleurs", Find<GroupBox>(dialog, "groupBox4").Text);
            });

            int[] english = null;
            Click("englishToolStripMenuItem");
            // Left positions are recorded in English to compare with the Arabic layout below.
            WithOptions(dialog => english = new[] { Find<GroupBox>(dialog, "groupBox2").Left, Find<GroupBox>(dialog, "groupBox4").Left });
            Click("arabicToolStripMenuItem");
            WithOptions(dialog =>
            {
                // In English groupBox2 sits left of groupBox4, and in Arabic the order is
                // reversed, which shows the layout is mirrored.
                Assert.True(english[0] < english[1]);
                Assert.True(Find<GroupBox>(dialog, "groupBox2").Left > Find<GroupBox>(dialog, "groupBox4").Left);
                Assert.Equal("صورة الخلفية", Find<GroupBox>(dialog, "groupBox2").Text);
            });
        }
    }
}
