/*
 * Exercises the main window and its Engine with xUnit, one fact per job of the window. Each test
 * instance gets its own HOME folder under the temp path, created in the constructor and deleted
 * recursively in Dispose, so files one fact writes never reach another. The helpers reach private
 * fields and handlers of MainForm by reflection: open builds the window and points its Engine at
 * HOME, unlock submits the password, and click invokes a handler. Most facts call open first, call
 * unlock when driving the permissions tab, and then read back the files the Engine wrote under
 * HOME.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace prjMIVONIA
{
    /// <summary>
    /// One test a job of the window, through its own controls, handlers and Engine. Handlers
    /// that end in Process.Start are followed through the Engine calls they make.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        MainForm FORM;
        Engine ENGINE;
        /// <summary>
        /// The trailing separator lets helpers and asserts build paths by plain concatenation, as
        /// in HOME + "script.bat".
        /// </summary>
        string HOME = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;

        public MainFormTests()
        {
            Directory.CreateDirectory(HOME);
        }

        public void Dispose()
        {
            // FORM stays null in the fact that uses only an Engine, so it is disposed only when a
            // window was built.
            if (FORM != null)
            {
                FORM.Dispose();
            }
            Directory.Delete(HOME, true);
        }

        T field<T>(string name)
        {
            // Looks up a private instance field by name; the cast to T must match the field's
            // declared type.
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(FORM);
        }

        void click(string handler, EventArgs e = null)
        {
            // Passes a null sender and EventArgs.Empty unless arguments are given, as the
            // Return-key fact does so the handler can set SuppressKeyPress.
            typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(FORM, new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// Open the window on its program folder's files, then point its Engine at HOME
        /// </summary>
        void open()
        {
            FORM = new MainForm();
            ENGINE = field<Engine>("ENGINE");
            // HOMEPATH is set only after construction, so files the constructor loads still come
            // from the program folder and only later reads and writes go to HOME.
            ENGINE.HOMEPATH = HOME;
            // The lowercase drive letter lets facts tell where the path is written as typed
            // (backup script, saved settings) from where it comes back as D: (scripts 2 and 3, the
            // deletion script).
            field<TextBox>("txtPermissionsPath").Text = "d:\\Shares";
        }

        void unlock()
        {
            field<MaskedTextBox>("txtPassword").Text = "ADMIN_PASSWORD";
            click("BtnPasswordClick");
        }

        void addExceptions(params string[] paths)
        {
            // Fills the list box directly, so no ban list file exists until a handler or
            // saveBanList writes one.
            field<ListBox>("lstBanned").Items.AddRange(paths);
        }

        string read(string file)
        {
            return File.ReadAllText(HOME + file);
        }

        [Fact]
        public void StartShowsTheProgramFolderFilesAndPreselectsAPrincipal()
        {
            // Uses the real program folder rather than HOME, because the window reads its files
            // there while it is being constructed.
            string home = AppDomain.CurrentDomain.BaseDirectory;
            FORM = new MainForm();
            Assert.Equal("MIVONIA | Script Manager | Version 1.1.0", FORM.Text);
            Assert.Equal("", field<TextBox>("txtPermissionsPath").Text);
            Assert.Empty(field<ListBox>("lstBanned").Items);
            FORM.Dispose();

            // The doubled escapes yield D:\\Shares in the JSON text, which parses to D:\Shares.
            File.WriteAllText(home + "settings.json", "{\"PERMISSIONSPATH\":\"D:\\\\Shares\",\"TMPEXTENSION\":\"xls\",\"PERMISSIONS\":[\"Domain Users#RA\"]}");
            File.WriteAllLines(home + "dbbanlist.dat", new[] { "D:\\Shares\\A", "D:\\Shares\\B" });
            try
            {
                FORM = new MainForm();
                Assert.Equal("D:\\Shares", field<TextBox>("txtPermissionsPath").Text);
                Assert.Equal("xls", field<TextBox>("txtTmpExt").Text);
                Assert.Equal(new object[] { "D:\\Shares\\A", "D:\\Shares\\B" }, field<ListBox>("lstBanned").Items.Cast<object>());
                // The combo box preselects Domain Admins even though the loaded settings hold an
                // entry only for Domain Users.
                Assert.Equal("Domain Admins", field<ComboBox>("cmbPrincipal").Text);
                Assert.Equal(new[] { "Domain Users#RA" }, field<Settings>("MYSETTINGS").PERMISSIONS);
            }
            finally
            {
                // Both files are removed even on failure, so later windows again start with empty
                // fields.
                File.Delete(home + "settings.json");
                File.Delete(home + "dbbanlist.dat");
            }
        }

        [Fact]
        public void AddExceptionSavesTheListAndWritesScript3()
        {
            open();
            var key = new KeyEventArgs(Keys.Return);
            click("TxtBanKeyDown", key);
            Assert.True(key.SuppressKeyPress);

            addExceptions("D:\\Shares\\Old", "D:\\Shares\\New");
            ListBox lstBanned = field<ListBox>("lstBanned");
            Settings settings = field<Settings>("MYSETTINGS");
            // RA,RC is expected in script 3 as ^(RA,RC^): in cmd the caret makes ECHO inside the
            // FOR block write the parentheses literally.
            settings.updatePermissions("Domain Users", "RA,RC");
            ENGINE.saveBanList(lstBanned.Items);
            ENGINE.generateScript3(ref settings, ref lstBanned, "d:\\Shares");

            Assert.Equal(new[] { "D:\\Shares\\Old", "D:\\Shares\\New" }, File.ReadAllLines(HOME + "dbbanlist.dat"));
            string script = read("script.bat");
            // Each exception is quoted and separated by one space in dirs1.
            Assert.Contains("SET dirs1=\"D:\\Shares\\Old\" \"D:\\Shares\\New\"", script);
            Assert.Contains("FOR /D %%a IN (\"D:\\Shares\\*\")", script);
            Assert.Contains("ECHO takeown /f \"%%~fa\" /r /d y>>permissionscript.bat", script);
            Assert.Contains("ECHO icacls \"%%~fa\" /reset /t", script);
            Assert.Contains(" /grant:r \"Domain Users\":^(RA,RC^) /t>>permissionscript.bat", script);
            // Unlike script 2, script 3 takes ownership and resets, and grants no (OI)(CI)
            // inheritance flags.
            Assert.DoesNotContain("(OI", script);
        }

        [Fact]
        public void RemoveExceptionIgnoresEmptySpaceAndRewritesScript3()
        {
            open();
            addExceptions("D:\\Shares\\A", "D:\\Shares\\B");
            ListBox lstBanned = field<ListBox>("lstBanned");
            // No selection models a double click on empty space: nothing is removed and no ban
            // list file is written.
            lstBanned.SelectedIndex = -1;
            click("LstBannedDoubleClick");
            Assert.Equal(2, lstBanned.Items.Count);
            Assert.False(File.Exists(HOME + "dbbanlist.dat"));

            lstBanned.SelectedIndex = 0;
            // Follows the handler's Engine calls for the selected entry, with only D:\Shares\B
            // left.
            lstBanned.Items.RemoveAt(lstBanned.SelectedIndex);
            Settings settings = field<Settings>("MYSETTINGS");
            ENGINE.saveBanList(lstBanned.Items);
            ENGINE.generateScript3(ref settings, ref lstBanned, "d:\\Shares");
            Assert.Equal(new[] { "D:\\Shares\\B" }, File.ReadAllLines(HOME + "dbbanlist.dat"));
            // The line break right after the last entry shows dirs1 holds exactly one quoted path.
            Assert.Contains("SET dirs1=\"D:\\Shares\\B\"\r\n", read("script.bat"));
        }

        [Fact]
        public void OnlyTheRightPasswordUncoversThePermissionsTab()
        {
            open();
            // The form must be shown for Visible and Available to report the controls' real state;
            // tab 1 is the permissions tab.
            FORM.Show();
            field<TabControl>("tcBanList").SelectedIndex = 1;
            field<MaskedTextBox>("txtPassword").Text = "wrong";
            click("BtnPasswordClick");
            Assert.True(field<GroupBox>("gbPassword").Visible);
            Assert.False(field<ToolStripDropDownButton>("mnuMenuButton").Available);

            unlock();
            Assert.False(field<GroupBox>("gbPassword").Visible);
            Assert.True(field<ToolStripDropDownButton>("mnuMenuButton").Available);
            Assert.True(field<ToolStripStatusLabel>("mnuMenu").Available);
        }

        [Fact]
        public void PathAndExtensionBoxesEditTheSettings()
        {
            open();
            unlock();
            // The boxes update the Settings object at once, with no save step.
            field<TextBox>("txtPermissionsPath").Text = "E:\\Data";
            field<TextBox>("txtTmpExt").Text = "doc";
            Assert.Equal("E:\\Data", field<Settings>("MYSETTINGS").PERMISSIONSPATH);
            Assert.Equal("doc", field<Settings>("MYSETTINGS").TMPEXTENSION);
        }

        [Fact]
        public void PrincipalRightsSaveAndLoadBack()
        {
            open();
            unlock();
            ComboBox cmbPrincipal = field<ComboBox>("cmbPrincipal");
            CheckBox[] boxes = field<GroupBox>("gbPermissions").Controls.OfType<CheckBox>().ToArray();
            // Box names split on 'i' after the first segment, so cbiGRiRD stands for the codes GR
            // and RD, and the other two for RA and RC.
            string[] three = { "cbiGRiRD", "cbiRA", "cbiRC" };
            foreach (CheckBox box in boxes)
            {
                box.Checked = three.Contains(box.Name);
            }
            cmbPrincipal.Text = "Domain Users";
            click("BtnSavePrincipalClick");
            // The second save replaces the first entry through updatePermissions, so only one
            // Domain Users entry remains.
            click("BtnSavePrincipalClick");
            Assert.StartsWith("Domain Users#", Assert.Single(field<Settings>("MYSETTINGS").PERMISSIONS));

            cmbPrincipal.Text = "Domain Admins";
            click("BtnLoadPrincipalClick");
            // Domain Admins has no entry yet, so loadPrincipal gets an empty rights array and
            // clears every box.
            Assert.DoesNotContain(boxes, box => box.Checked);

            cmbPrincipal.Text = "Domain Users";
            click("BtnLoadPrincipalClick");
            // Ordinal order puts cbiGRiRD first because G sorts before R.
            Assert.Equal(three, boxes.Where(box => box.Checked).Select(box => box.Name).OrderBy(n => n, StringComparer.Ordinal));

            foreach (CheckBox box in boxes)
            {
                box.Checked = true;
            }
            cmbPrincipal.Text = "Domain Admins";
            // With every box checked, the rights are saved as F alone.
            click("BtnSavePrincipalClick");
            Assert.Contains("Domain Admins#F", field<Settings>("MYSETTINGS").PERMISSIONS);
            foreach (CheckBox box in boxes)
            {
                box.Checked = false;
            }
            // An F entry checks every box regardless of its codes, since loadPrincipal tests
            // rights.Contains("F") first.
            click("BtnLoadPrincipalClick");
            Assert.All(boxes, box => Assert.True(box.Checked));
        }

        [Fact]
        public void SaveBanListWritesOneLineAnEntry()
        {
            open();
            unlock();
            addExceptions("D:\\Shares\\A", "D:\\Shares\\B");
            click("BtnSaveBanListClick");
            Assert.Equal(new[] { "D:\\Shares\\A", "D:\\Shares\\B" }, ENGINE.loadBanList());
        }

        [Fact]
        public void SaveSettingsComesBackAtLoad()
        {
            open();
            unlock();
            field<TextBox>("txtTmpExt").Text = "xls";
            field<Settings>("MYSETTINGS").updatePermissions("Domain Users", "RA");
            click("BtnSaveSettingsClick");

            Settings loaded = ENGINE.loadSettings();
            // The path comes back as typed in lowercase, showing the text box fed PERMISSIONSPATH.
            Assert.Equal("d:\\Shares", loaded.PERMISSIONSPATH);
            Assert.Equal("xls", loaded.TMPEXTENSION);
            Assert.Equal(new[] { "Domain Users#RA" }, loaded.PERMISSIONS);
        }

        [Fact]
        public void GenerateScriptWritesScript2WithInheritedGrants()
        {
            open();
            unlock();
            addExceptions("D:\\Shares\\My Folder");
            ListBox lstBanned = field<ListBox>("lstBanned");
            Settings settings = field<Settings>("MYSETTINGS");
            settings.updatePermissions("Domain Admins", "F");
            ENGINE.generateScript2(ref settings, ref lstBanned, field<TextBox>("txtPermissionsPath").Text);

            // Script 2 is read through SCRIPTFILENAME rather than a fixed name.
            string script = read(ENGINE.SCRIPTFILENAME);
            Assert.Contains("SET dirs1=\"D:\\Shares\\My Folder\"\r\n", script);
            Assert.Contains("FOR /D %%a IN (\"D:\\Shares\\*\")", script);
            // An F grant in script 2 carries the (OI)(CI) inheritance flags, each escaped with
            // carets like the rights.
            Assert.Contains("ECHO icacls \"%%~fa\" /inheritance:r /grant:r \"Domain Admins\":^(OI^)^(CI^)^(F^) /t>>permissionscript.bat", script);
            Assert.DoesNotContain("takeown", script);
            Assert.DoesNotContain("/reset", script);
        }

        [Fact]
        public void GenerateBackupSavesTheWholeTree()
        {
            open();
            unlock();
            click("BtnGenerateBackupClick");
            // The backup script ends lines with \n only, keeps the path as typed and saves the
            // ACLs to aclbackup.txt under HOME.
            Assert.Equal("ECHO OFF\nicacls \"d:\\Shares\" /save \"" + HOME + "aclbackup.txt\" /t \n", read("globalbackupscript.bat"));
        }

        [Fact]
        public void GenerateExceptionBackupEmptiesExceptionaclAndNumbersTheExceptions()
        {
            open();
            unlock();
            Directory.CreateDirectory(HOME + "exceptionacl");
            // A stale ex5.txt checks that the folder is emptied before new backups are numbered.
            File.WriteAllText(HOME + "exceptionacl/ex5.txt", "old");
            addExceptions("D:\\Shares\\A", "D:\\Shares\\B");
            click("BtnGenerateExceptionClick");

            Assert.Empty(Directory.GetFiles(HOME + "exceptionacl"));
            // Exceptions are numbered from 0 in list order, giving ex0 and ex1; the restore script
            // resets each one and both end in PAUSE.
            Assert.Equal("ECHO OFF\nicacls \"D:\\Shares\\A\" /save \"" + HOME + "exceptionacl\\ex0.txt\" /t\nicacls \"D:\\Shares\\B\" /save \"" + HOME + "exceptionacl\\ex1.txt\" /t\nPAUSE", read("banbackupscript.bat"));
            Assert.Equal("ECHO OFF\nicacls \"D:\\Shares\\A\" /reset /t\nicacls \"D:\\Shares\\B\" /reset /t\nPAUSE", read("banrestorescript.bat"));
        }

        [Fact]
        public void DeletionScriptHasOneDelLineAnExtension()
        {
            open();
            unlock();
            field<TextBox>("txtTmpExt").Text = "xls";
            click("BtnGenerateDeletionScriptClick");
            // A single extension gives one DEL line for hidden ~$ files, after a blank line.
            Assert.EndsWith("\r\n\r\nDEL /s /ah \"D:\\Shares\\~$*.xls\"\r\n", read("tempdelete.bat"));

            // Spaces after commas are dropped, so xls, doc,ppt still yields three DEL lines in
            // entry order.
            field<TextBox>("txtTmpExt").Text = "xls, doc,ppt";
            click("BtnGenerateDeletionScriptClick");
            // The first two non-empty lines form the script's opening and are skipped before
            // comparing.
            string[] lines = read("tempdelete.bat").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "DEL /s /ah \"D:\\Shares\\~$*.xls\"", "DEL /s /ah \"D:\\Shares\\~$*.doc\"", "DEL /s /ah \"D:\\Shares\\~$*.ppt\"" }, lines.Skip(2));
        }

        [Fact]
        public void EngineWritesOnePathScriptAndListsFilesBelowAFolder()
        {
            // An Engine used alone, with no window, writing straight to HOME.
            ENGINE = new Engine { HOMEPATH = HOME };
            Settings settings = new Settings();
            settings.updatePermissions("Domain Users", "RA,RC");
            ENGINE.generateScript(ref settings, "D:\\Shares\\A");
            // The one-path script carries no caret escapes, grants with (OI)(CI) and ends in
            // PAUSE.
            Assert.Equal("ECHO OFF\nicacls \"D:\\Shares\\A\" /inheritance:r /grant:r \"Domain Users\":(OI)(CI)(RA,RC) /t\nPAUSE", read("script.bat"));

            Directory.CreateDirectory(HOME + "tree/sub");
            File.WriteAllText(HOME + "tree/a.txt", "");
            File.WriteAllText(HOME + "tree/sub/b.txt", "");
            // dirList returns files from subfolders too, with paths built from the given root,
            // here a.txt before sub/b.txt.
            Assert.Equal(new[] { HOME + "tree/a.txt", HOME + "tree/sub/b.txt" }, ENGINE.dirList(HOME + "tree"));
        }
    }
}
