using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace prjMIVONIA
{
    public class Engine
    {

        public string HOMEPATH = "";
        public string BANFILENAME = "dbbanlist.dat";
        public string SETTINGSFILENAME = "settings.json";
        public string SCRIPTFILENAME = "script.bat";
        public string GLOBALBACKUP = "globalbackupscript.bat";
        public string BANBACKUP = "banbackupscript.bat";
        public string BANRESTORE = "banrestorescript.bat";
        public string TEMPDELETE = "tempdelete.bat";

        public Engine()
        {
        }
        public void init()
        {
            HOMEPATH = AppDomain.CurrentDomain.BaseDirectory;
        }
        /// <summary>
        /// load settings from file, if not found create new ones
        /// </summary>
        /// <returns></returns>
        /// 
        public Settings loadSettings()
        {
            Settings mySettings = new Settings();
            //load file
            if (System.IO.File.Exists(HOMEPATH + SETTINGSFILENAME))
            {
                string myLoadedSettings = System.IO.File.ReadAllText(HOMEPATH + SETTINGSFILENAME);
                mySettings = JsonConvert.DeserializeObject<Settings>(myLoadedSettings);
            }

            return mySettings;
        }
        /// <summary>
        /// save settings to a file via JSON serialization
        /// </summary>
        /// <param name="mySettings"></param>
        public void saveSettings(Settings mySettings)
        {
            System.IO.StreamWriter settingsFile = new System.IO.StreamWriter(HOMEPATH + SETTINGSFILENAME);
            settingsFile.WriteLine(JsonConvert.SerializeObject(mySettings));
            settingsFile.Close();
        }
        /// <summary>
        /// Read banlist from text file and return a list string
        /// </summary>
        /// <returns></returns>
        public List<string> loadBanList()
        {
            List<string> banList = new List<string>();
            if (System.IO.File.Exists(HOMEPATH + BANFILENAME))
            {
                System.IO.StreamReader myFile =
                   new System.IO.StreamReader(HOMEPATH + BANFILENAME);
                string myString;

                while ((myString = myFile.ReadLine()) != null)
                {
                    banList.Add(myString);
                }
                myFile.Close();
            }
            return banList;
        }

        /// <summary>
        /// Save banlist into text file (parse one by one)
        /// </summary>
        /// <param name="items"></param>
        public void saveBanList(ListBox.ObjectCollection items)
        {
            System.IO.StreamWriter file = new System.IO.StreamWriter(HOMEPATH + BANFILENAME);
            foreach (var item in items)
            {
                file.WriteLine(item.ToString());
            }
            file.Close();
        }
        /// <summary>
        /// Generate the permission string that works for icacls.exe
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public string buildPermissionString(GroupBox gb)
        {
            var permissionData = new List<string>();
            String[] permInfo;

            foreach (Control c in gb.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox chk = (CheckBox)c;
                    if (chk.Checked)
                    {
                        // Each checkbox name is split on 'i'; every segment after the first is an
                        // icacls right code. No segment can equal "i", because the split removes
                        // every 'i', so the check below never skips anything.
                        permInfo = c.Name.Split('i');
                        for (int i = 0; i < permInfo.Length; i++)
                        {
                            if (i != 0)
                            {
                                if (permInfo[i] != "i")
                                {
                                    permissionData.Add(permInfo[i]);
                                }
                            }
                        }
                    }
                }
            }


            // Fourteen checked right codes are treated as every right, so the single code "F"
            // (full access) is returned instead of the list.
            if (permissionData.Count == 14)
            {
                return "F";
            }
            else
                return String.Join(",", permissionData.ToArray());

        }
        /// <summary>
        /// load settings in as a script to be called later third
        /// </summary>
        /// <param name="mySettings"></param>
        /// <param name="path"></param>
        public void generateScript(ref Settings mySettings, string path)
        {
            // Inheritance is removed first, so only the /grant:r entries appended below remain on
            // the path.
            string data = "ECHO OFF\nicacls \""+path+"\" /inheritance:r";
             //*iudxtspycaDRW*CWESx=ALL*M=Mod*WE=Writer*RE=Reader
            //OI = object inherit, CI = container inherit
            string[] permInfo;
            for (int i = 0; i < mySettings.PERMISSIONS.Count; i++)
            {
                // Each permission entry is "principal#rights". An entry without '#' leaves
                // permInfo with one element, and reading permInfo[1] throws
                // IndexOutOfRangeException.
                permInfo = mySettings.PERMISSIONS[i].Split('#');
                // /grant:r replaces any explicit rights the principal already has. (OI)(CI) make
                // the grant apply to files and subfolders, and /t walks the whole tree.
                data = data + " /grant:r \"" + permInfo[0] + "\":(OI)(CI)("+ permInfo[1] + ") /t";
            }
            data = data+"\nPAUSE";


            System.IO.File.WriteAllText(HOMEPATH + SCRIPTFILENAME, data);

        }
        /// <summary>
        /// Second script for exception handling
        /// </summary>
        /// <param name="mySettings"></param>
        /// <param name="lstPaths"></param>
        /// <param name="path"></param>
        public void generateScript2(ref Settings mySettings, ref ListBox lstPaths, string path)
        {
            string data = "::START\r\nECHO OFF\r\nsetlocal enabledelayedexpansion\r\n\r\n::EXCEPTIONS\r\nSET dirs1=";
            string[] splits;

            //dir not allowing pure drive IE C:\ format to work, need to force C:\*\
            splits = path.Split(':');
            // Only the drive letter is uppercased. A path with no ':' makes splits[1] throw, and
            // any text after a second ':' is dropped.
            path = splits[0].ToUpper() + ":" + splits[1];

            //need all exceptions to start
           for (int x = 0; x < lstPaths.Items.Count; x++)
            {
              // Each exception is quoted so that paths with spaces stay one item in the batch FOR
              // list built from %dirs1%.
              data= data + "\""+lstPaths.Items[x].ToString() + "\" ";          
            }
            //now trim off whitespace etc and finish off the start of the script , need a tempfile to store the comands so
            //that it can be executed without locking the batch file
            data = data.TrimEnd() + "\r\nSET isfound=\"no\"\r\nECHO ECHO OFF>permissionscript.bat\r\n\r\n::LOOP DIRECTORIES\r\n";
            // Each top-level folder is compared with every exception by full path. Delayed
            // expansion is needed so !isfound! reads the value set inside the same parenthesised
            // block, because %isfound% would be fixed when the block is parsed.
            data = data + "FOR /D %%a IN (\""+path+"\\*\") DO (\r\nFOR %%i IN (%dirs1%) DO (\r\nIF \"%%~i\" EQU \"%%~fa\" (\r\nSET isfound=\"yes\"\r\n)\r\n)\r\nIF !isfound! EQU \"no\" (\r\nECHO icacls \"%%~fa\" /inheritance:r";
            string[] permInfo;
            //now loop thru permissions for each dir and add them into the permission script file
            for (int i = 0; i < mySettings.PERMISSIONS.Count; i++)
            {
                permInfo = mySettings.PERMISSIONS[i].Split('#');
                // The parentheses are escaped with ^ because this icacls line is ECHOed inside an
                // IF block. Unescaped, they would close the block early instead of being written
                // to permissionscript.bat.
                data = data + " /grant:r \"" + permInfo[0] + "\":^(OI^)^(CI^)^("+ permInfo[1] + "^) /t";
            }
            // isfound is reset after each folder so that an exception match does not carry over to
            // the next folder.
            data = data+ ">>permissionscript.bat\r\n)\r\nSET isfound=\"no\"\r\n)\r\n\r\n>>permissionscript.bat\r\n\r\n::END\r\n";

           

            System.IO.File.WriteAllText(HOMEPATH + SCRIPTFILENAME, data);

        }
        /// <summary>
        /// Same as above 2nd script but this one does ACL reset before applying permissions
        /// </summary>
        /// <param name="mySettings"></param>
        /// <param name="lstPaths"></param>
        /// <param name="path"></param>
        public void generateScript3(ref Settings mySettings, ref ListBox lstPaths, string path)
        {
            string data = "::START\r\nECHO OFF\r\nsetlocal enabledelayedexpansion\r\n\r\n::EXCEPTIONS\r\nSET dirs1=";
            string[] splits;

            //dir not allowing pure drive IE C:\ format to work, need to force C:\*\
            splits = path.Split(':');
            path = splits[0].ToUpper() + ":" + splits[1];

            //need all exceptions to start
            for (int x = 0; x < lstPaths.Items.Count; x++)
            {
                data = data + "\"" + lstPaths.Items[x].ToString() + "\" ";
            }
            //now trim off whitespace etc and finish off the start of the script , need a tempfile to store the comands so
            //that it can be executed without locking the batch file
            data = data.TrimEnd() + "\r\nSET isfound=\"no\"\r\nECHO ECHO OFF>permissionscript.bat\r\n\r\n::LOOP DIRECTORIES\r\n";
            // Ownership is taken and the ACLs are reset before inheritance is removed. Without
            // taking ownership first, /reset can fail on folders the running account does not own.
            data = data + "FOR /D %%a IN (\"" + path + "\\*\") DO (\r\nFOR %%i IN (%dirs1%) DO (\r\nIF \"%%~i\" EQU \"%%~fa\" (\r\nSET isfound=\"yes\"\r\n)\r\n)\r\nIF !isfound! EQU \"no\" (\r\nECHO takeown /f \"%%~fa\" /r /d y>>permissionscript.bat\r\nECHO icacls \"%%~fa\" /reset /t>>permissionscript.bat\r\nECHO icacls \"%%~fa\" /inheritance:r";
            string[] permInfo;
            //now loop thru permissions for each dir and add them into the permission script file
            for (int i = 0; i < mySettings.PERMISSIONS.Count; i++)
            {
                permInfo = mySettings.PERMISSIONS[i].Split('#');
                // Unlike generateScript2, no (OI)(CI) flags are written, so these grants apply
                // only to each folder itself and not to the files and subfolders below it.
                data = data + " /grant:r \"" + permInfo[0] + "\":^(" + permInfo[1] + "^) /t";
            }
            data = data + ">>permissionscript.bat\r\n)\r\nSET isfound=\"no\"\r\n)\r\n\r\n>>permissionscript.bat\r\n\r\n::END\r\n";

            System.IO.File.WriteAllText(HOMEPATH + SCRIPTFILENAME, data);

        }
        /// <summary>
        /// This function will create a batch file that deletes all hidden user files in any directory
        /// example usage in batch language :
        /// DEL /s /ah "C:\Scripts\~$*.xls"
        /// </summary>
        /// <param name="path"></param>
        /// <param name="ext"></param>
        public void generateDeletionScript(string path, string ext)
        {
            string[] splits;
            // Same drive-letter normalisation as generateScript2, with the same failure when the
            // path has no ':'.
            splits = path.Split(':');
            path = splits[0].ToUpper() + ":" + splits[1];
            string data = "ECHO OFF\r\nsetlocal enabledelayedexpansion\r\n\r\n";
            //if multiple exts e.g. jpg, png, tiff 
            if (ext.Contains(","))
            {
                // Items are trimmed, so "xls, doc" produces the pattern "~$*.doc".
                splits = ext.Split(',');
                for(int x = 0; x < splits.Length; x++)
                {
                    // ~$ files are the hidden lock files Office creates. /ah matches only hidden
                    // files and /s searches subfolders.
                    data = data + "DEL /s /ah \"" + path + "\\~$*."+ splits[x].Trim() +"\"\r\n";
                }
            }
            else
            {
                data = data + "DEL /s /ah \"" + path + "\\~$*." + ext + "\"\r\n";
            }
            System.IO.File.WriteAllText(HOMEPATH + TEMPDELETE, data);
        }

        public void generateBackup(string path)
        {
            string data;
            // /save writes the ACLs of the whole tree to one file in the program folder. Running
            // this script again overwrites that file.
            data= "ECHO OFF\nicacls \""+path+"\" /save \"" + HOMEPATH + "aclbackup.txt\" /t \n";
            System.IO.File.WriteAllText(HOMEPATH + GLOBALBACKUP, data);

        }
        public void generateExceptionBackup(ref ListBox lstPaths)
        {
            string data = "ECHO OFF";
            string data2 = "ECHO OFF";
            string exceptionFile;
            for (int i = 0; i < lstPaths.Items.Count; i++)
            {
                // Backup files are numbered by list position, so reordering or removing exceptions
                // changes which ex<i>.txt belongs to which folder.
                exceptionFile = HOMEPATH + "exceptionacl\\ex" + i +".txt";
                data = data + "\nicacls \"" + lstPaths.Items[i].ToString() + "\" /save \"" + exceptionFile + "\" /t";
                // The reset targets the folder with /t, so inheritable rights are restored for its
                // whole subtree.
                data2 = data2 + "\nicacls \"" + lstPaths.Items[i].ToString() + "\" /reset /t";
            }
            data = data + "\nPAUSE";
            data2 = data2 + "\nPAUSE";
            System.IO.File.WriteAllText(HOMEPATH + BANBACKUP, data);
            System.IO.File.WriteAllText(HOMEPATH + BANRESTORE, data2);
        }

        public List<string> dirList(string dir)
        {
            List<string> files = new List<string>();

            //try catch solução força bruta
            try
            {
                foreach (string f in System.IO.Directory.GetFiles(dir))
                {
                    files.Add(f);
                }

                foreach (string d in System.IO.Directory.GetDirectories(dir))
                {
                    // The recursion is depth-first. One exception, such as access denied, shows a
                    // message box and stops the walk at that level, but files gathered before it
                    // are kept.
                    files.AddRange(dirList(d));
                }

            }catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return files;
        

        }


        public void deleteFiles(string path)
        {
            System.IO.DirectoryInfo dir =
                new System.IO.DirectoryInfo(path);

            // Only files directly in the path are deleted, not subfolders. The first failed Delete
            // throws and leaves the remaining files in place.
            foreach (System.IO.FileInfo sub in dir.GetFiles())
            {
                sub.Delete();
            }
        }
    }


}
