using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TextToExcel
{
    /// <summary>
    /// Holds appearance settings and interface labels in static fields shared by every form.
    /// </summary>
    class setts
    {
        #region Variables

        /// <summary>
        /// Per-instance colours; loadOptions is static and never touches them.
        /// </summary>
        Color colBKG = new System.Drawing.Color();
        Color colFRG = new System.Drawing.Color();
        /// <summary>
        /// Selected interface language code.
        /// </summary>
        public static string lang = "e";
        /// <summary>
        /// Filled in a fixed order: background mode at 0, background colour at 1, foreground colour
        /// at 2.
        /// </summary>
        private static List<string> OptionsList = new List<string>();
        private static bool strictTitles = true;
        private static bool strictIgnoredLines = true;
        /// <summary>
        /// Labels for all languages in one flat list, grouped by language, each group in the same
        /// order as its English block.
        /// </summary>
        public static List<string> listLang = new List<string>();
        public static  Form hiddenForm;
        /// <summary>
        /// Taken from the working directory at type load, so starting the tool from another folder
        /// points it at another Settings folder.
        /// </summary>
        public static string curDi = Directory.GetCurrentDirectory() + @"\Settings\";

        #endregion

        /// <summary>
        /// Creates missing settings files, applies background and colours to every open form, then
        /// fills the label list.
        /// </summary>
        public static void loadOptions()
        {
            // Recomputed here because the working directory may have changed since the field was
            // first set.
            curDi = Directory.GetCurrentDirectory() + @"\Settings\";

            if (!Directory.Exists(curDi))
            {
                Directory.CreateDirectory(curDi);
            }

            // Each missing file is created empty so the reads below cannot fail for a missing
            // file; an empty file means no change.
            if (!File.Exists(curDi + "Img.dalderel.com.cfg"))
            {
                // Close releases the handle File.Create returns, which ReadAllText would otherwise
                // meet still open.
                File.Create(curDi + "Img.dalderel.com.cfg").Close();
            }
            if (!File.Exists(curDi + "CBKG.dalderel.com.cfg"))
            {
                File.Create(curDi + "CBKG.dalderel.com.cfg").Close();
            }
            if (!File.Exists(curDi + "CFRG.dalderel.com.cfg"))
            {
                File.Create(curDi + "CFRG.dalderel.com.cfg").Close();
            }

            // Emptied first, so each call reads the files again into indexes 0 to 2.
            OptionsList.Clear();
            OptionsList.Add(File.ReadAllText(curDi + "Img.dalderel.com.cfg"));
            OptionsList.Add(File.ReadAllText(curDi + "CBKG.dalderel.com.cfg"));
            OptionsList.Add(File.ReadAllText(curDi + "CFRG.dalderel.com.cfg"));

            // Only the values "0", "1" and "2" change the background; anything else, including an
            // empty file, leaves it as it is.
            setBackground(OptionsList[0]);

            // An empty or unparsable colour string makes FromHtml throw, and the empty catch then
            // skips the rest of the loop, so forms after the failing one keep their colours.
            try
            {
                foreach (Form form in Application.OpenForms)
                {
                    form.BackColor = ColorTranslator.FromHtml(OptionsList[1]);
                    form.ForeColor = ColorTranslator.FromHtml(OptionsList[2]);

                    foreach (Control con in form.Controls)
                    {
                        // Only top-level controls become transparent, so the form background shows
                        // through them; nested controls keep their own colour.
                        con.BackColor = System.Drawing.Color.Transparent;
                    }
                }
            }
            catch { }

            // English

            //File, Language, Help, Save & Load Automatically, Save settings, Load settings, Exit, View Help Online, Check for update, About
            listLang.Add("File");
            listLang.Add("Language");
            listLang.Add("Help");
            listLang.Add("Save & Load Automatically");
            listLang.Add("Save settings");
            listLang.Add("Load settings");
            listLang.Add("Exit");
            listLang.Add("View Help Online");
            listLang.Add("Check for update");
            listLang.Add("About");
            //Titles, Lines, Pivoting, Paths, Output, Values Replacement
            listLang.Add("Titles");
            listLang.Add("Lines");
            listLang.Add("Pivoting");
            listLang.Add("Paths");
            listLang.Add("Output");
            listLang.Add("Values Replacement");
            //At table(s) start, Condition, Save as, Condition, Enabled, From, To, Type, Always, Sometimes, Never
            listLang.Add("At table(s) start");
            listLang.Add("Condition");
            listLang.Add("Save as");
            // A repeated label keeps this position in step with the shared layout; removing it
            // shifts every later index.
            listLang.Add("Condition");
            listLang.Add("Enabled");
            listLang.Add("From");
            listLang.Add("To");
            listLang.Add("Type");
            listLang.Add("Always");
            listLang.Add("Sometimes");
            listLang.Add("Never");
            //**operator
            listLang.Add("contain");
            listLang.Add("start with");
            listLang.Add("end with");
            //Table(s) names, A separate table
            listLang.Add("Table(s) names");
            listLang.Add("A separate table");
            //Table(s) ...
            listLang.Add("contain");
            listLang.Add("start with");
            listLang.Add("end with");
            //1st row is 1st column, 1st row is 2nd column
            listLang.Add("1st row is 1st column");
            listLang.Add("1st row is 2nd column");
            //Source File, Convert, Destination Directory
            listLang.Add("Source File");
            listLang.Add("Convert");
            listLang.Add("Destination Directory");
            //Excel File (*.xls), CSV File (*.csv), Custom
            listLang.Add("Excel File (*.xls)");
            listLang.Add("CSV File (*.csv)");
            listLang.Add("Custom");
            //Tools/Edit, Options/Preferences, Help
            listLang.Add("Tools/Edit");
            listLang.Add("Options/Preferences");
            listLang.Add("Help");
            //Multi-line, number of lines, titles condition, Add at the start of each sheet or file, Separator
            listLang.Add("Multi-line");
            listLang.Add("number of lines");
            listLang.Add("titles condition");
            listLang.Add("Add at the start of each sheet or file");
            listLang.Add("Separator");
            //In-line, Per-line, New Line
            listLang.Add("In-line");
            listLang.Add("Per-line");
            listLang.Add("New Line");
            //Ignore lines that, contain, start with, end with
            listLang.Add("Ignore lines that");
            listLang.Add("contain");
            listLang.Add("start with");
            listLang.Add("end with");
            //Stop before
            listLang.Add("Stop before");
            //Excel 2007 File (*.xlsx), Custom Language
            listLang.Add("Excel 2007 File (*.xlsx)");
            listLang.Add("Custom Language");
            //Name, Change name, Direction, Final
            listLang.Add("Name");
            listLang.Add("Change name");
            listLang.Add("Direction");
            listLang.Add("Final");
            //Save, Save & Close, Cancel
            listLang.Add("Save");
            listLang.Add("Save & Close");
            listLang.Add("Cancel");


            // Arabic Words

            //File, Language, Help, Save & Load Automatically, Save settings, Load settings, Exit, View Help Online, Check for update, About
            listLang.Add("ملف");
            listLang.Add("اللغة");
            listLang.Add("المساعدة");
            listLang.Add("حفظ وتحميل تلقائيا");
            listLang.Add("حفظ الإعدادات");
            listLang.Add("استعادة الإعدادات");
            listLang.Add("خروج");
            listLang.Add("اظهار المساعدة");
            listLang.Add("التحقق من وجود تحديثات");
            listLang.Add("عن البرنامج");
            //Titles, Lines, Pivoting, Paths, Output, Values Replacement
            listLang.Add("العناوين");
            listLang.Add("التعليقات");
            listLang.Add("التمحور");
            listLang.Add("مسارات");
            listLang.Add("الناتج");
            listLang.Add("استبدال القيم");
            //At table(s) start, Condition, Save as, Condition, Enabled, From, To, Type, Always, Sometimes, Never
            listLang.Add("في بداية الجدول");
            listLang.Add("الشرط");
            listLang.Add("حفظ بإسم");
            listLang.Add("الشرط");
            listLang.Add("تفعيل");
            listLang.Add("من");
            listLang.Add("إلى");
            listLang.Add("نوع");
            listLang.Add("دائما");
            listLang.Add("أحيانا");
            listLang.Add("أبدا");
            //**operator
            listLang.Add("تحتوي على");
            listLang.Add("تبدأ بـ");
            listLang.Add("تنتهى بـ");
            //Table(s) names, A separate table
            listLang.Add("أسماء الجداول");
            listLang.Add("جدول منفصل");
            //Table(s) ...
            listLang.Add("تحتوي على");
            listLang.Add("تبدأ بـ");
            listLang.Add("تنتهى بـ");
            //1st row is 1st column, 1st row is 2nd column
            listLang.Add("الصف الأول من العمود الأول");
            listLang.Add("الصف الأول من العمود الثانى");
            //Source File, Convert, Destination Directory
            listLang.Add("ملف المصدر");
            listLang.Add("تحويل");
            listLang.Add("مكان الحفظ");
            //Excel File (*.xls), CSV File (*.csv)
            listLang.Add("ملف Excel");
            listLang.Add("ملف CSV");
           



           

            // French

            //File, Language, Help, Save & Load Automatically, Save settings, Load settings, Exit, View Help Online, Check for update, About
            listLang.Add("Fichier");
            listLang.Add("Langue");
            listLang.Add("Aide");
            // The doubled ampersand shows as a single "&" on a menu item, where a single one would
            // mark the next letter as the mnemonic.
            listLang.Add("Enregistrer && charger automatiquement");
            listLang.Add("Enregistrer les paramètres");
            listLang.Add("Charger les paramètres");
            listLang.Add("Quitter");
            listLang.Add("Voir Aide");
            listLang.Add("Vérifier les mises à jour");
            listLang.Add("Sur");
            //Titles, Lines, Pivoting, Paths, Output, Values Replacement
            listLang.Add("Titres");
            listLang.Add("Commentaires");
            listLang.Add("Pivotant");
            listLang.Add("Chemins");
            listLang.Add("Sortie");
            listLang.Add("Valeurs de remplacement");
            //At table(s) start, Condition, Save as, Condition, Enabled, From, To, Type, Always, Sometimes, Never
            listLang.Add("Au(x) table(s) commencer");
            listLang.Add("État");
            listLang.Add("Enregistrer sous");
            listLang.Add("État");
            listLang.Add("Activé");
            listLang.Add("De");
            listLang.Add("À");
            listLang.Add("Catégorie");
            listLang.Add("Toujours");
            listLang.Add("Parfois");
            listLang.Add("Jamais");
            //**operator
            listLang.Add("contenir");
            listLang.Add("commencer par");
            listLang.Add("fin avec");
            //Table(s) names, A separate table
            listLang.Add("Les noms des tables");
            listLang.Add("Un tableau distinct");
            //Table(s) ...
            listLang.Add("contenir");
            listLang.Add("commencer par");
            listLang.Add("fin avec");
            //1st row is 1st column, 1st row is 2nd column
            listLang.Add("1ère rangée est 1ère colonne");
            listLang.Add("1ère rangée est 2e colonne");
            //Source File, Convert, Destination Directory
            listLang.Add("Fichier source");
            listLang.Add("Convertir");
            listLang.Add("Dossier de destination");
            //Excel File (*.xls), CSV File (*.csv)
            listLang.Add("Fichier Excel (*.xls)");
            listLang.Add("Fichier CSV (*.csv)");






            // Spanish

            //File, Language, Help, Save & Load Automatically, Save settings, Load settings, Exit, View Help Online, Check for update, About
            listLang.Add("Expediente");
            listLang.Add("Idioma");
            listLang.Add("Ayudar");
            listLang.Add("Guardar y cargar automáticamente");
            listLang.Add("Guardar configuración");
            listLang.Add("Cargar ajustes");
            listLang.Add("Salida");
            listLang.Add("Ver Ayuda");
            listLang.Add("Buscar actualizaciones");
            listLang.Add("Sobre");
            //Titles, Lines, Pivoting, Paths, Output, Values Replacement
            listLang.Add("Títulos");
            listLang.Add("Comentarios");
            listLang.Add("Pivotante");
            listLang.Add("Caminos");
            listLang.Add("Salida");
            listLang.Add("Valores de reposición");
            //At table(s) start, Condition, Save as, Condition, Enabled, From, To, Type, Always, Sometimes, Never
            listLang.Add("Al comienzo tabla");
            listLang.Add("Condición");
            listLang.Add("Guardar como");
            listLang.Add("Condición");
            listLang.Add("Activado");
            listLang.Add("De");
            listLang.Add("a");
            listLang.Add("Tipo");
            listLang.Add("Siempre");
            listLang.Add("A veces");
            listLang.Add("Nunca");
            //**operator
            listLang.Add("contener");
            listLang.Add("comenzar con");
            listLang.Add("final con");
            //Table(s) names, A separate table
            listLang.Add("Nombres de tablas");
            listLang.Add("Una tabla separada");
            //Table(s) ...
            listLang.Add("contener");
            listLang.Add("comenzar con");
            listLang.Add("final con");
            //1st row is 1st column, 1st row is 2nd column
            listLang.Add("Primera fila primera columna");
            listLang.Add("Primera fila segunda columna");
            //Source File, Convert, Destination Directory
            listLang.Add("Archivo de origen");
            listLang.Add("Convertir");
            listLang.Add("Carpeta de destino");
            //Excel File (*.xls), CSV File (*.csv)
            listLang.Add("Archivo de Excel (*.xls)");
            listLang.Add("Archivo CSV (*.csv)");
        }

        /// <summary>
        /// Decodes the picture file into a Bitmap of its own, so the image needs no open stream,
        /// and closes the stream even when the file is no picture.
        /// </summary>
        internal static Bitmap readPicture(string file)
        {
            FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
            try
            {
                using (Image image = Image.FromStream(fileStream))
                {
                    return new Bitmap(image);
                }
            }
            finally
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Sets the background of every open form: "2" removes it, "1" uses the Settings\BKG file
        /// when present and the embedded image otherwise, "0" always uses the embedded image.
        /// </summary>
        private static void setBackground(string imageMode)
        {
            // Recomputed so the BKG lookup uses the current working directory.
            curDi = Directory.GetCurrentDirectory() + @"\Settings\";

            if (imageMode == "2")
            {
                foreach (Form form in Application.OpenForms)
                {
                    form.BackgroundImage = null;
                }
            }
            else if (imageMode == "1")
            {
                if (File.Exists(curDi + "BKG"))
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        // Each form gets its own decoded image rather than one shared instance.
                        form.BackgroundImage = readPicture(curDi + "BKG");
                        form.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }
                else
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        Assembly asm = Assembly.GetExecutingAssembly();
                        // The resource name must match the project's default namespace and the
                        // path of the embedded file, or the stream is null and the Bitmap
                        // constructor throws.
                        Bitmap logo = new Bitmap(asm.GetManifestResourceStream("TextToExcel.Resources.bkg.jpg"));
                        form.BackgroundImage = logo;
                        form.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }
            }
            else if (imageMode == "0")
            {
                foreach (Form form in Application.OpenForms)
                {
                    Assembly asm = Assembly.GetExecutingAssembly();
                    Bitmap logo = new Bitmap(asm.GetManifestResourceStream("TextToExcel.Resources.bkg.jpg"));
                    form.BackgroundImage = logo;
                    form.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
        }
    }
}
