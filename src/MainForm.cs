/*
 * Presents a window for keeping a list of excluded folders under a root path and per-principal
 * permission choices, and hands each change to an Engine object that saves data and writes script
 * files. The constructor runs ENGINE.init before reading the home path, settings and saved list
 * into the controls, so every handler can rely on ENGINE and MYSETTINGS being set. Text-change
 * handlers copy edits straight into the shared MYSETTINGS object, which is written to disk only by
 * the save-settings menu item. Adding or removing an exception saves the list, rebuilds the script
 * with generateScript3 and launches it, while the Generate Script menu item uses generateScript2.
 * The menu stays hidden until the password panel is unlocked.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Newtonsoft;
using Newtonsoft.Json;

namespace prjMIVONIA
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One engine instance is shared by every handler; its HOMEPATH joined with SCRIPTFILENAME
		/// names the script that the handlers launch.
		/// </summary>
		Engine ENGINE = new Engine();
		/// <summary>
		/// Passed by ref to the script generators, so those calls may replace the object the other
		/// handlers then use.
		/// </summary>
		Settings MYSETTINGS;
		
		/// <summary>
		/// InitializeComponent must come first because it creates the controls and wires their
		/// TextChanged handlers. Setting txtPermissionsPath and txtTmpExt later fires those
		/// handlers, which write the same values back into MYSETTINGS. The principal combo is
		/// sorted, so index 0 selects "Domain Admins".
		/// </summary>
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			//Init HOMEPATH
			ENGINE.init();
			
			//Show the homepath
			txtBan.Text = ENGINE.HOMEPATH;
			
			//Load settings
			MYSETTINGS = ENGINE.loadSettings();
			
			//Assign the text box to display the root path for the scanner
			txtPermissionsPath.Text = MYSETTINGS.PERMISSIONSPATH;
			
			//A temporary extension to examine when performing the purge action
			txtTmpExt.Text = MYSETTINGS.TMPEXTENSION;
			
			//Load the baning list
			List<String> LBANS = ENGINE.loadBanList();
			if(LBANS.Count > 0)
			{
				for(int x = 0; x < LBANS.Count; x++)
				{
					//Put the values on the ui
					lstBanned.Items.Add(LBANS[x]);
				}
			}
			
			//Preload a principal
			cmbPrincipal.SelectedIndex = 0;
		}
		
		void BtnAddBanClick(object sender, EventArgs e)
		{
			//Initial working variables
			bool exceptionFound = false;
			// Trim makes " D:\X " match "D:\X", but both checks below are exact and
			// case-sensitive, so "d:\x" is still accepted next to "D:\X".
			String strBan = txtBan.Text.Trim();

			//Validating the input
			if(strBan != "" && strBan != txtPermissionsPath.Text)
			{
				//Identify if the folder they are trying to add is already in the list, if so, disallow the operation.
				for(int x = 0; x < lstBanned.Items.Count; x++)
				{
					if(strBan == lstBanned.Items[x].ToString())
					{
						MessageBox.Show("The file/folder you are trying to add is already in the list.", "File/Folder found");
						exceptionFound = true;
						break;
					}
				}
				
				//Add the exception if its not in the list
				if(exceptionFound == false)
				{
					lstBanned.Items.Add(strBan);
				}

				//Store the bans.txt file
				ENGINE.saveBanList(lstBanned.Items);

				//Build the script file
				ENGINE.generateScript3(ref MYSETTINGS, ref lstBanned, txtPermissionsPath.Text);
				// The list is saved and the script is rebuilt and launched whether or not a new
				// entry was added.
				System.Diagnostics.Process.Start(ENGINE.HOMEPATH + ENGINE.SCRIPTFILENAME);
			}
			else
			{
				MessageBox.Show("Please enter a value to ban a file/folder. Parent folder is not permitted in the exception list.", "Format Error");
			}
		}
		
		/// <summary>
		/// txtBan is multiline, so Return would put a line break into the path; suppressing the key
		/// keeps the entry on one line.
		/// </summary>
		void TxtBanKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true; //this shall suppress the return key
			}
		}
		
		void BtnSaveBanListClick(object sender, EventArgs e)
		{
			ENGINE.saveBanList(lstBanned.Items);
		}
		
		void BtnBanBrowseClick(object sender, EventArgs e)
		{
			// The dialog opens at the permissions root. Its result is not checked, so after Cancel
			// SelectedPath still equals the root and the error branch runs.
			FolderBrowserDialog fdb = new FolderBrowserDialog();
			fdb.SelectedPath = txtPermissionsPath.Text;
			DialogResult r = fdb.ShowDialog();
			
			if(!(String.IsNullOrWhiteSpace(fdb.SelectedPath)) && fdb.SelectedPath != txtPermissionsPath.Text)
			{
				txtBan.Text = fdb.SelectedPath;
			}
			else
			{
				MessageBox.Show("Cannot add empty or parent folder", "Error");
			}
		}
		
		void BtnSaveSettingsClick(object sender, EventArgs e)
		{
			ENGINE.saveSettings(MYSETTINGS);
		}
		
		/// <summary>
		/// Fires on every keystroke, so MYSETTINGS always holds the box's current text even before
		/// it is saved.
		/// </summary>
		void TxtPermissionsPathTextChanged(object sender, EventArgs e)
		{
			MYSETTINGS.PERMISSIONSPATH = txtPermissionsPath.Text;
		}
		
		void BtnSavePrincipalClick(object sender, EventArgs e)
		{
			// The combo uses the default editable style, so a typed principal name not in the list
			// is stored as well.
			MYSETTINGS.updatePermissions(cmbPrincipal.Text, ENGINE.buildPermissionString(gbPermissions));
		}
		
		void BtnLoadPrincipalClick(object sender, EventArgs e)
		{
			// gbPermissions is passed by ref so loadPrincipal can set its check boxes for the
			// chosen principal.
			MYSETTINGS.loadPrincipal(ref gbPermissions, cmbPrincipal.Text);
		}
		
		void BtnOpenPermissionPathClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(txtPermissionsPath.Text);
			
			// This recurses through every subfolder and can take long on a large share.
			// Directory.GetFiles throws if the path is missing or a subfolder is unreadable; the
			// message is shown and nothing is listed.
			string[] dirs;
			try
			{
				dirs = Directory.GetFiles(txtPermissionsPath.Text, "*", SearchOption.AllDirectories);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Error");
				return;
			}
			// Entries are appended without clearing, so repeated clicks add the same files to
			// lstConsole again.
			for(int i = 0; i < dirs.Length; i++)
			{
				lstConsole.Items.Add(dirs[i]);
			}
		}
		
		void BtnGenerateScriptClick(object sender, EventArgs e)
		{
			ENGINE.generateScript2(ref MYSETTINGS, ref lstBanned, txtPermissionsPath.Text);
			
			System.Diagnostics.Process.Start(ENGINE.HOMEPATH + ENGINE.SCRIPTFILENAME);
		}
		
		/// <summary>
		/// gbPassword fills the Permissions tab and sits on top of it, so hiding it on a match
		/// reveals the tab and shows the menu.
		/// </summary>
		void BtnPasswordClick(object sender, EventArgs e)
		{
			if(txtPassword.Text == "ADMIN_PASSWORD")
			{
				gbPassword.Visible = false;
				
				mnuMenu.Visible = true;
				mnuMenuButton.Visible = true;
			}
		}

		void BtnGenerateBackupClick(object sender, EventArgs e)
		{
			ENGINE.generateBackup(txtPermissionsPath.Text);
		}
		
		/// <summary>
		/// The earlier exceptionacl output under HOMEPATH is removed first so the new backup starts
		/// from nothing.
		/// </summary>
		void BtnGenerateExceptionClick(object sender, EventArgs e)
		{
			//Clean slate, remove the current backup
			ENGINE.deleteFiles(ENGINE.HOMEPATH + "exceptionacl");			
			
			ENGINE.generateExceptionBackup(ref lstBanned);
		}

		void LstBannedDoubleClick(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when a double-click lands on no item; returning leaves the list
			// and script unchanged.
			if(lstBanned.SelectedIndex < 0)
			{
				return;
			}

			// After removal, the same save, rebuild and launch sequence as adding runs, so the
			// script matches the shortened list.
			lstBanned.Items.RemoveAt(lstBanned.SelectedIndex);

			//Store the bans.txt file
			ENGINE.saveBanList(lstBanned.Items);

			//Build the script file
			ENGINE.generateScript3(ref MYSETTINGS, ref lstBanned, txtPermissionsPath.Text);

			System.Diagnostics.Process.Start(ENGINE.HOMEPATH + ENGINE.SCRIPTFILENAME);
		}
		
		void LstBannedSelectedIndexChanged(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Like the path box, this keeps MYSETTINGS.TMPEXTENSION in step on each keystroke.
		/// </summary>
		void TxtTmpExtTextChanged(object sender, EventArgs e)
		{
			MYSETTINGS.TMPEXTENSION = txtTmpExt.Text;
		}
		
		/// <summary>
		/// Reads the text box directly; after any edit it equals MYSETTINGS.TMPEXTENSION.
		/// </summary>
		void BtnGenerateDeletionScriptClick(object sender, EventArgs e)
		{
			ENGINE.generateDeletionScript(txtPermissionsPath.Text, txtTmpExt.Text);
		}

		#region Windows Forms Designer generated code
		private System.Windows.Forms.TabControl tcBanList;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListBox lstBanned;
		private System.Windows.Forms.Button btnAddBan;
		private System.Windows.Forms.TextBox txtBan;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripDropDownButton mnuMenuButton;
		private System.Windows.Forms.ToolStripMenuItem btnSaveBanList;
		/// <summary>
		/// The designer sets mnuMenu and mnuMenuButton to Visible = false, and only a matching
		/// password in BtnPasswordClick shows them.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel mnuMenu;
		private System.Windows.Forms.Button btnBanBrowse;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cmbPrincipal;
		/// <summary>
		/// Holds the eleven cbi check boxes and is the group handed to buildPermissionString and
		/// loadPrincipal.
		/// </summary>
		private System.Windows.Forms.GroupBox gbPermissions;
		private System.Windows.Forms.Button btnLoadPrincipal;
		private System.Windows.Forms.CheckBox cbiXiGE;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtPermissionsPath;
		private System.Windows.Forms.CheckBox cbiAD;
		private System.Windows.Forms.CheckBox cbiRC;
		private System.Windows.Forms.CheckBox cbiDE;
		private System.Windows.Forms.CheckBox cbiDC;
		private System.Windows.Forms.CheckBox cbiWEA;
		private System.Windows.Forms.CheckBox cbiWA;
		private System.Windows.Forms.CheckBox cbiGWiWD;
		private System.Windows.Forms.CheckBox cbiREA;
		private System.Windows.Forms.CheckBox cbiRA;
		private System.Windows.Forms.CheckBox cbiGRiRD;
		private System.Windows.Forms.ToolStripMenuItem btnSaveSettings;
		private System.Windows.Forms.Button btnSavePrincipal;
		private System.Windows.Forms.Button btnOpenPermissionPath;
		private System.Windows.Forms.ToolStripMenuItem btnGenerateScript;
		private System.Windows.Forms.GroupBox gbPassword;
		private System.Windows.Forms.Button btnPassword;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MaskedTextBox txtPassword;
		private System.Windows.Forms.ListBox lstConsole;
		private System.Windows.Forms.ToolStripMenuItem btnGenerateBackup;
		private System.Windows.Forms.ToolStripMenuItem btnGenerateException;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTmpExt;
		private System.Windows.Forms.ToolStripMenuItem btnGenerateDeletionScript;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Builds and lays out every control and wires the event handlers. The status strip runs
		/// right to left, so its items fill in from the right edge.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.tcBanList = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnBanBrowse = new System.Windows.Forms.Button();
			this.btnAddBan = new System.Windows.Forms.Button();
			this.txtBan = new System.Windows.Forms.TextBox();
			this.lstBanned = new System.Windows.Forms.ListBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.gbPassword = new System.Windows.Forms.GroupBox();
			this.btnPassword = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.MaskedTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTmpExt = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnOpenPermissionPath = new System.Windows.Forms.Button();
			this.txtPermissionsPath = new System.Windows.Forms.TextBox();
			this.gbPermissions = new System.Windows.Forms.GroupBox();
			this.cbiAD = new System.Windows.Forms.CheckBox();
			this.cbiRC = new System.Windows.Forms.CheckBox();
			this.cbiDE = new System.Windows.Forms.CheckBox();
			this.cbiDC = new System.Windows.Forms.CheckBox();
			this.cbiWEA = new System.Windows.Forms.CheckBox();
			this.cbiWA = new System.Windows.Forms.CheckBox();
			this.cbiGWiWD = new System.Windows.Forms.CheckBox();
			this.cbiREA = new System.Windows.Forms.CheckBox();
			this.cbiRA = new System.Windows.Forms.CheckBox();
			this.cbiGRiRD = new System.Windows.Forms.CheckBox();
			this.cbiXiGE = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSavePrincipal = new System.Windows.Forms.Button();
			this.btnLoadPrincipal = new System.Windows.Forms.Button();
			this.cmbPrincipal = new System.Windows.Forms.ComboBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.mnuMenuButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnSaveBanList = new System.Windows.Forms.ToolStripMenuItem();
			this.btnSaveSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.btnGenerateScript = new System.Windows.Forms.ToolStripMenuItem();
			this.btnGenerateBackup = new System.Windows.Forms.ToolStripMenuItem();
			this.btnGenerateException = new System.Windows.Forms.ToolStripMenuItem();
			this.btnGenerateDeletionScript = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMenu = new System.Windows.Forms.ToolStripStatusLabel();
			this.lstConsole = new System.Windows.Forms.ListBox();
			this.tcBanList.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.gbPassword.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.gbPermissions.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcBanList
			// 
			this.tcBanList.Controls.Add(this.tabPage1);
			this.tcBanList.Controls.Add(this.tabPage2);
			this.tcBanList.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tcBanList.Location = new System.Drawing.Point(12, 12);
			this.tcBanList.Name = "tcBanList";
			this.tcBanList.SelectedIndex = 0;
			this.tcBanList.Size = new System.Drawing.Size(611, 338);
			this.tcBanList.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.btnBanBrowse);
			this.tabPage1.Controls.Add(this.btnAddBan);
			this.tabPage1.Controls.Add(this.txtBan);
			this.tabPage1.Controls.Add(this.lstBanned);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(603, 312);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Exception List";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Gray;
			this.label4.Location = new System.Drawing.Point(3, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(205, 13);
			this.label4.TabIndex = 5;
			this.label4.Text = "Exception folders are displayed below:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Gray;
			this.label3.Location = new System.Drawing.Point(3, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(331, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Folder to EXCLUDE:  (Formatting example: D:\\Clients\\My Folder)";
			// 
			// btnBanBrowse
			// 
			this.btnBanBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(84)))), ((int)(((byte)(157)))));
			this.btnBanBrowse.FlatAppearance.BorderSize = 0;
			this.btnBanBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBanBrowse.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBanBrowse.ForeColor = System.Drawing.Color.White;
			this.btnBanBrowse.Location = new System.Drawing.Point(3, 71);
			this.btnBanBrowse.Name = "btnBanBrowse";
			this.btnBanBrowse.Size = new System.Drawing.Size(290, 30);
			this.btnBanBrowse.TabIndex = 3;
			this.btnBanBrowse.Text = "Browse Folders";
			this.btnBanBrowse.UseVisualStyleBackColor = false;
			this.btnBanBrowse.Click += new System.EventHandler(this.BtnBanBrowseClick);
			// 
			// btnAddBan
			// 
			this.btnAddBan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(211)))), ((int)(((byte)(88)))));
			this.btnAddBan.FlatAppearance.BorderSize = 0;
			this.btnAddBan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddBan.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAddBan.ForeColor = System.Drawing.Color.White;
			this.btnAddBan.Location = new System.Drawing.Point(307, 71);
			this.btnAddBan.Name = "btnAddBan";
			this.btnAddBan.Size = new System.Drawing.Size(290, 30);
			this.btnAddBan.TabIndex = 2;
			this.btnAddBan.Text = "Add Folder";
			this.btnAddBan.UseVisualStyleBackColor = false;
			this.btnAddBan.Click += new System.EventHandler(this.BtnAddBanClick);
			// 
			// txtBan
			// 
			this.txtBan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBan.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBan.Location = new System.Drawing.Point(3, 23);
			this.txtBan.Multiline = true;
			this.txtBan.Name = "txtBan";
			this.txtBan.Size = new System.Drawing.Size(594, 42);
			this.txtBan.TabIndex = 1;
			this.txtBan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBanKeyDown);
			// 
			// lstBanned
			// 
			this.lstBanned.FormattingEnabled = true;
			this.lstBanned.HorizontalScrollbar = true;
			this.lstBanned.Location = new System.Drawing.Point(3, 120);
			this.lstBanned.Name = "lstBanned";
			this.lstBanned.Size = new System.Drawing.Size(594, 186);
			this.lstBanned.TabIndex = 0;
			this.lstBanned.SelectedIndexChanged += new System.EventHandler(this.LstBannedSelectedIndexChanged);
			this.lstBanned.DoubleClick += new System.EventHandler(this.LstBannedDoubleClick);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.gbPassword);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.txtTmpExt);
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Controls.Add(this.gbPermissions);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(603, 312);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Permissions";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// gbPassword
			// 
			this.gbPassword.Controls.Add(this.btnPassword);
			this.gbPassword.Controls.Add(this.label1);
			this.gbPassword.Controls.Add(this.txtPassword);
			this.gbPassword.Location = new System.Drawing.Point(6, 3);
			this.gbPassword.Name = "gbPassword";
			this.gbPassword.Size = new System.Drawing.Size(591, 306);
			this.gbPassword.TabIndex = 3;
			this.gbPassword.TabStop = false;
			// 
			// btnPassword
			// 
			this.btnPassword.Location = new System.Drawing.Point(112, 39);
			this.btnPassword.Name = "btnPassword";
			this.btnPassword.Size = new System.Drawing.Size(75, 23);
			this.btnPassword.TabIndex = 2;
			this.btnPassword.Text = "Unlock";
			this.btnPassword.UseVisualStyleBackColor = true;
			this.btnPassword.Click += new System.EventHandler(this.BtnPasswordClick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Admin Password";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(6, 39);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(100, 22);
			this.txtPassword.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(498, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Temp file ext:";
			// 
			// txtTmpExt
			// 
			this.txtTmpExt.Location = new System.Drawing.Point(498, 28);
			this.txtTmpExt.Name = "txtTmpExt";
			this.txtTmpExt.Size = new System.Drawing.Size(94, 22);
			this.txtTmpExt.TabIndex = 4;
			this.txtTmpExt.TextChanged += new System.EventHandler(this.TxtTmpExtTextChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnOpenPermissionPath);
			this.groupBox3.Controls.Add(this.txtPermissionsPath);
			this.groupBox3.Location = new System.Drawing.Point(6, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(486, 61);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Set permissions path";
			// 
			// btnOpenPermissionPath
			// 
			this.btnOpenPermissionPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(84)))), ((int)(((byte)(157)))));
			this.btnOpenPermissionPath.FlatAppearance.BorderSize = 0;
			this.btnOpenPermissionPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOpenPermissionPath.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpenPermissionPath.ForeColor = System.Drawing.Color.White;
			this.btnOpenPermissionPath.Location = new System.Drawing.Point(365, 18);
			this.btnOpenPermissionPath.Name = "btnOpenPermissionPath";
			this.btnOpenPermissionPath.Size = new System.Drawing.Size(106, 30);
			this.btnOpenPermissionPath.TabIndex = 4;
			this.btnOpenPermissionPath.Text = "Open";
			this.btnOpenPermissionPath.UseVisualStyleBackColor = false;
			this.btnOpenPermissionPath.Click += new System.EventHandler(this.BtnOpenPermissionPathClick);
			// 
			// txtPermissionsPath
			// 
			this.txtPermissionsPath.Location = new System.Drawing.Point(6, 22);
			this.txtPermissionsPath.Name = "txtPermissionsPath";
			this.txtPermissionsPath.Size = new System.Drawing.Size(353, 22);
			this.txtPermissionsPath.TabIndex = 0;
			this.txtPermissionsPath.TextChanged += new System.EventHandler(this.TxtPermissionsPathTextChanged);
			// 
			// gbPermissions
			// 
			this.gbPermissions.Controls.Add(this.cbiAD);
			this.gbPermissions.Controls.Add(this.cbiRC);
			this.gbPermissions.Controls.Add(this.cbiDE);
			this.gbPermissions.Controls.Add(this.cbiDC);
			this.gbPermissions.Controls.Add(this.cbiWEA);
			this.gbPermissions.Controls.Add(this.cbiWA);
			this.gbPermissions.Controls.Add(this.cbiGWiWD);
			this.gbPermissions.Controls.Add(this.cbiREA);
			this.gbPermissions.Controls.Add(this.cbiRA);
			this.gbPermissions.Controls.Add(this.cbiGRiRD);
			this.gbPermissions.Controls.Add(this.cbiXiGE);
			this.gbPermissions.Location = new System.Drawing.Point(6, 140);
			this.gbPermissions.Name = "gbPermissions";
			this.gbPermissions.Size = new System.Drawing.Size(591, 166);
			this.gbPermissions.TabIndex = 1;
			this.gbPermissions.TabStop = false;
			this.gbPermissions.Text = "Manage principal permissions";
			// 
			// cbiAD
			// 
			this.cbiAD.AutoSize = true;
			this.cbiAD.Location = new System.Drawing.Point(6, 136);
			this.cbiAD.Name = "cbiAD";
			this.cbiAD.Size = new System.Drawing.Size(174, 17);
			this.cbiAD.TabIndex = 10;
			this.cbiAD.Text = "Create folders / append data";
			this.cbiAD.UseVisualStyleBackColor = true;
			// 
			// cbiRC
			// 
			this.cbiRC.AutoSize = true;
			this.cbiRC.Location = new System.Drawing.Point(300, 113);
			this.cbiRC.Name = "cbiRC";
			this.cbiRC.Size = new System.Drawing.Size(116, 17);
			this.cbiRC.TabIndex = 9;
			this.cbiRC.Text = "Read permissions";
			this.cbiRC.UseVisualStyleBackColor = true;
			// 
			// cbiDE
			// 
			this.cbiDE.AutoSize = true;
			this.cbiDE.Location = new System.Drawing.Point(300, 90);
			this.cbiDE.Name = "cbiDE";
			this.cbiDE.Size = new System.Drawing.Size(59, 17);
			this.cbiDE.TabIndex = 8;
			this.cbiDE.Text = "Delete";
			this.cbiDE.UseVisualStyleBackColor = true;
			// 
			// cbiDC
			// 
			this.cbiDC.AutoSize = true;
			this.cbiDC.Location = new System.Drawing.Point(300, 67);
			this.cbiDC.Name = "cbiDC";
			this.cbiDC.Size = new System.Drawing.Size(164, 17);
			this.cbiDC.TabIndex = 7;
			this.cbiDC.Text = "Delete subfolders and files";
			this.cbiDC.UseVisualStyleBackColor = true;
			// 
			// cbiWEA
			// 
			this.cbiWEA.AutoSize = true;
			this.cbiWEA.Location = new System.Drawing.Point(300, 44);
			this.cbiWEA.Name = "cbiWEA";
			this.cbiWEA.Size = new System.Drawing.Size(158, 17);
			this.cbiWEA.TabIndex = 6;
			this.cbiWEA.Text = "Write extended attributes";
			this.cbiWEA.UseVisualStyleBackColor = true;
			// 
			// cbiWA
			// 
			this.cbiWA.AutoSize = true;
			this.cbiWA.Location = new System.Drawing.Point(300, 21);
			this.cbiWA.Name = "cbiWA";
			this.cbiWA.Size = new System.Drawing.Size(107, 17);
			this.cbiWA.TabIndex = 5;
			this.cbiWA.Text = "Write attributes";
			this.cbiWA.UseVisualStyleBackColor = true;
			// 
			// cbiGWiWD
			// 
			this.cbiGWiWD.AutoSize = true;
			this.cbiGWiWD.Location = new System.Drawing.Point(6, 113);
			this.cbiGWiWD.Name = "cbiGWiWD";
			this.cbiGWiWD.Size = new System.Drawing.Size(145, 17);
			this.cbiGWiWD.TabIndex = 4;
			this.cbiGWiWD.Text = "Create files / write data";
			this.cbiGWiWD.UseVisualStyleBackColor = true;
			// 
			// cbiREA
			// 
			this.cbiREA.AutoSize = true;
			this.cbiREA.Location = new System.Drawing.Point(6, 90);
			this.cbiREA.Name = "cbiREA";
			this.cbiREA.Size = new System.Drawing.Size(153, 17);
			this.cbiREA.TabIndex = 3;
			this.cbiREA.Text = "Read extended attrbutes";
			this.cbiREA.UseVisualStyleBackColor = true;
			// 
			// cbiRA
			// 
			this.cbiRA.AutoSize = true;
			this.cbiRA.Location = new System.Drawing.Point(6, 67);
			this.cbiRA.Name = "cbiRA";
			this.cbiRA.Size = new System.Drawing.Size(105, 17);
			this.cbiRA.TabIndex = 2;
			this.cbiRA.Text = "Read attributes";
			this.cbiRA.UseVisualStyleBackColor = true;
			// 
			// cbiGRiRD
			// 
			this.cbiGRiRD.AutoSize = true;
			this.cbiGRiRD.Location = new System.Drawing.Point(6, 44);
			this.cbiGRiRD.Name = "cbiGRiRD";
			this.cbiGRiRD.Size = new System.Drawing.Size(136, 17);
			this.cbiGRiRD.TabIndex = 1;
			this.cbiGRiRD.Text = "List folder / read data";
			this.cbiGRiRD.UseVisualStyleBackColor = true;
			// 
			// cbiXiGE
			// 
			this.cbiXiGE.AutoSize = true;
			this.cbiXiGE.Location = new System.Drawing.Point(6, 21);
			this.cbiXiGE.Name = "cbiXiGE";
			this.cbiXiGE.Size = new System.Drawing.Size(168, 17);
			this.cbiXiGE.TabIndex = 0;
			this.cbiXiGE.Text = "Traverse folder / execute file";
			this.cbiXiGE.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSavePrincipal);
			this.groupBox1.Controls.Add(this.btnLoadPrincipal);
			this.groupBox1.Controls.Add(this.cmbPrincipal);
			this.groupBox1.Location = new System.Drawing.Point(6, 73);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(591, 58);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select a principal";
			// 
			// btnSavePrincipal
			// 
			this.btnSavePrincipal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(211)))), ((int)(((byte)(88)))));
			this.btnSavePrincipal.FlatAppearance.BorderSize = 0;
			this.btnSavePrincipal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSavePrincipal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSavePrincipal.ForeColor = System.Drawing.Color.White;
			this.btnSavePrincipal.Location = new System.Drawing.Point(479, 16);
			this.btnSavePrincipal.Name = "btnSavePrincipal";
			this.btnSavePrincipal.Size = new System.Drawing.Size(106, 30);
			this.btnSavePrincipal.TabIndex = 4;
			this.btnSavePrincipal.Text = "Save";
			this.btnSavePrincipal.UseVisualStyleBackColor = false;
			this.btnSavePrincipal.Click += new System.EventHandler(this.BtnSavePrincipalClick);
			// 
			// btnLoadPrincipal
			// 
			this.btnLoadPrincipal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(84)))), ((int)(((byte)(157)))));
			this.btnLoadPrincipal.FlatAppearance.BorderSize = 0;
			this.btnLoadPrincipal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLoadPrincipal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLoadPrincipal.ForeColor = System.Drawing.Color.White;
			this.btnLoadPrincipal.Location = new System.Drawing.Point(365, 16);
			this.btnLoadPrincipal.Name = "btnLoadPrincipal";
			this.btnLoadPrincipal.Size = new System.Drawing.Size(106, 30);
			this.btnLoadPrincipal.TabIndex = 3;
			this.btnLoadPrincipal.Text = "Load";
			this.btnLoadPrincipal.UseVisualStyleBackColor = false;
			this.btnLoadPrincipal.Click += new System.EventHandler(this.BtnLoadPrincipalClick);
			// 
			// cmbPrincipal
			// 
			this.cmbPrincipal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbPrincipal.FormattingEnabled = true;
			this.cmbPrincipal.Items.AddRange(new object[] {
									"Domain Admins",
									"Domain Users"});
			this.cmbPrincipal.Location = new System.Drawing.Point(6, 19);
			this.cmbPrincipal.Name = "cmbPrincipal";
			this.cmbPrincipal.Size = new System.Drawing.Size(353, 25);
			this.cmbPrincipal.Sorted = true;
			this.cmbPrincipal.TabIndex = 0;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripStatusLabel1,
									this.mnuMenuButton,
									this.mnuMenu});
			this.statusStrip1.Location = new System.Drawing.Point(0, 366);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.statusStrip1.Size = new System.Drawing.Size(635, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "Calrevel Design";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(88, 17);
			this.toolStripStatusLabel1.Text = "Calrevel Design";
			// 
			// mnuMenuButton
			// 
			this.mnuMenuButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mnuMenuButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.btnSaveBanList,
									this.btnSaveSettings,
									this.btnGenerateScript,
									this.btnGenerateBackup,
									this.btnGenerateException,
									this.btnGenerateDeletionScript});
			this.mnuMenuButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mnuMenuButton.Name = "mnuMenuButton";
			this.mnuMenuButton.Size = new System.Drawing.Size(13, 20);
			this.mnuMenuButton.Text = "toolStripDropDownButton1";
			this.mnuMenuButton.Visible = false;
			// 
			// btnSaveBanList
			// 
			this.btnSaveBanList.Name = "btnSaveBanList";
			this.btnSaveBanList.Size = new System.Drawing.Size(217, 22);
			this.btnSaveBanList.Text = "Save ban list";
			this.btnSaveBanList.Click += new System.EventHandler(this.BtnSaveBanListClick);
			// 
			// btnSaveSettings
			// 
			this.btnSaveSettings.Name = "btnSaveSettings";
			this.btnSaveSettings.Size = new System.Drawing.Size(217, 22);
			this.btnSaveSettings.Text = "Save settings";
			this.btnSaveSettings.Click += new System.EventHandler(this.BtnSaveSettingsClick);
			// 
			// btnGenerateScript
			// 
			this.btnGenerateScript.Name = "btnGenerateScript";
			this.btnGenerateScript.Size = new System.Drawing.Size(217, 22);
			this.btnGenerateScript.Text = "Generate Script";
			this.btnGenerateScript.Click += new System.EventHandler(this.BtnGenerateScriptClick);
			// 
			// btnGenerateBackup
			// 
			this.btnGenerateBackup.Name = "btnGenerateBackup";
			this.btnGenerateBackup.Size = new System.Drawing.Size(217, 22);
			this.btnGenerateBackup.Text = "Generate backup";
			this.btnGenerateBackup.Click += new System.EventHandler(this.BtnGenerateBackupClick);
			// 
			// btnGenerateException
			// 
			this.btnGenerateException.Name = "btnGenerateException";
			this.btnGenerateException.Size = new System.Drawing.Size(217, 22);
			this.btnGenerateException.Text = "Generate exception backup";
			this.btnGenerateException.Click += new System.EventHandler(this.BtnGenerateExceptionClick);
			// 
			// btnGenerateDeletionScript
			// 
			this.btnGenerateDeletionScript.Name = "btnGenerateDeletionScript";
			this.btnGenerateDeletionScript.Size = new System.Drawing.Size(217, 22);
			this.btnGenerateDeletionScript.Text = "Generate Deletion Script";
			this.btnGenerateDeletionScript.Click += new System.EventHandler(this.BtnGenerateDeletionScriptClick);
			// 
			// mnuMenu
			// 
			this.mnuMenu.BackColor = System.Drawing.Color.Transparent;
			this.mnuMenu.Name = "mnuMenu";
			this.mnuMenu.Size = new System.Drawing.Size(38, 17);
			this.mnuMenu.Text = "Menu";
			this.mnuMenu.Visible = false;
			// 
			// lstConsole
			// 
			this.lstConsole.FormattingEnabled = true;
			this.lstConsole.Location = new System.Drawing.Point(12, 388);
			this.lstConsole.Name = "lstConsole";
			this.lstConsole.Size = new System.Drawing.Size(607, 17);
			this.lstConsole.TabIndex = 11;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(635, 388);
			this.Controls.Add(this.lstConsole);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.tcBanList);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "MIVONIA | Script Manager | Version 1.1.0";
			this.tcBanList.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.gbPassword.ResumeLayout(false);
			this.gbPassword.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.gbPermissions.ResumeLayout(false);
			this.gbPermissions.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
