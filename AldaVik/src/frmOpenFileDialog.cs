/*
 * Lets the user pick a file or folder. ShowFileOpen turns the filter into patterns, picks a start
 * folder, lists it with ShowFolder and then blocks in ShowDialog. Double-clicks either move
 * between folders through ShowFolder or end the dialog the same way Select does. After the dialog
 * closes, isSelected and the list's selection decide the returned path. currentFolder is the state
 * that ShowFolder writes and the return code reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace AldaVik
{
	/// <summary>
	/// Browses the folders and returns the chosen file or folder. The filter is null for any file,
	/// "" for folders only, or a comma list of patterns such as "*.png,*.jpg".
	/// </summary>
	public class frmOpenFileDialog : Form
	{
		private const string parentFolder = "..";

		private bool isSelected;
		private string currentFolder;
		private string[] patterns;
		private MainMenu mainMenu1;
		private MenuItem mnuSelect;
		private MenuItem mnuCancel;
		private Label lblFolder;
		private ListBox lstEntries;

		public frmOpenFileDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Opens at initialPath, or its folder when it names a file, or the root when neither
		/// exists. Paths are shown and returned as the phone writes them, with '\'. Returns "" on
		/// cancel.
		/// </summary>
		public string ShowFileOpen(string filterString, string message, string initialPath)
		{
			// The swap to the platform separator lets Directory.Exists and File.Exists resolve
			// phone-style paths.
			if (initialPath != null)
				initialPath = initialPath.Replace('\\', Path.DirectorySeparatorChar);
			// A null filter lists every file. A "" filter splits to no patterns at all, so only
			// folders are listed.
			if (filterString == null)
				patterns = new string[] { "*" };
			else
				patterns = filterString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			Text = message;

			string folder = "\\";
			if (initialPath != null && Directory.Exists(initialPath))
				folder = initialPath;
			else if (initialPath != null && File.Exists(initialPath))
				folder = Path.GetDirectoryName(initialPath);
			ShowFolder(Path.GetFullPath(folder));

			// Only mnuSelect_Click sets isSelected to true, so closing the dialog any other way
			// returns "".
			isSelected = false;
			ShowDialog();
			if (!isSelected)
				return "";
			// With nothing or ".." selected, the current folder is the answer, which is how a
			// folder is chosen. For example, with currentFolder "/a" and "x.png" selected, the
			// result is "\a\x.png".
			if (lstEntries.SelectedItem == null || lstEntries.SelectedItem.ToString() == parentFolder)
				return PhonePath(currentFolder);
			return PhonePath(Path.Combine(currentFolder, lstEntries.SelectedItem.ToString()));
		}

		private static string PhonePath(string path)
		{
			return path.Replace(Path.DirectorySeparatorChar, '\\');
		}

		/// <summary>
		/// Lists ".." (unless at the root), then the sub-folders, then the files the filter admits.
		/// </summary>
		private void ShowFolder(string folder)
		{
			currentFolder = folder;
			lblFolder.Text = PhonePath(folder);
			List<string> entries = new List<string>();
			// At the root GetParent is null, so there is no ".." entry.
			if (Directory.GetParent(folder) != null)
				entries.Add(parentFolder);
			try
			{
				List<string> folders = new List<string>();
				List<string> files = new List<string>();
				foreach (string dir in Directory.GetDirectories(folder))
					folders.Add(Path.GetFileName(dir));
				foreach (string pattern in patterns)
				{
					// Trimming allows "*.png, *.jpg". The Contains check keeps a file that matches
					// two patterns from being listed twice.
					foreach (string file in Directory.GetFiles(folder, pattern.Trim()))
					{
						if (!files.Contains(Path.GetFileName(file)))
							files.Add(Path.GetFileName(file));
					}
				}
				folders.Sort(StringComparer.OrdinalIgnoreCase);
				files.Sort(StringComparer.OrdinalIgnoreCase);
				entries.AddRange(folders);
				entries.AddRange(files);
			}
			catch (Exception err)
			{
				// After an error the list holds at most "..".
				AldaVik.addToLog("Error while listing folder '" + folder + "'.\n" + err.Message);
			}
			lstEntries.DataSource = entries;
			// Nothing starts selected, so pressing Select right away returns the folder.
			lstEntries.SelectedIndex = -1;
		}

		/// <summary>
		/// ".." goes up and a folder goes in; a file is chosen.
		/// </summary>
		private void lstEntries_DoubleClick(object sender, EventArgs e)
		{
			if (lstEntries.SelectedItem == null)
				return;
			string entry = lstEntries.SelectedItem.ToString();
			// Anything that is neither ".." nor an existing folder is treated as a file and
			// chosen.
			if (entry == parentFolder)
				ShowFolder(Directory.GetParent(currentFolder).FullName);
			else if (Directory.Exists(Path.Combine(currentFolder, entry)))
				ShowFolder(Path.Combine(currentFolder, entry));
			else
				mnuSelect_Click(sender, e);
		}

		private void mnuSelect_Click(object sender, EventArgs e)
		{
			isSelected = true;
			Close();
		}

		private void mnuCancel_Click(object sender, EventArgs e)
		{
			isSelected = false;
			Close();
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuSelect = new System.Windows.Forms.MenuItem();
			this.mnuCancel = new System.Windows.Forms.MenuItem();
			this.lblFolder = new System.Windows.Forms.Label();
			this.lstEntries = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuSelect);
			this.mainMenu1.MenuItems.Add(this.mnuCancel);
			// 
			// mnuSelect
			// 
			this.mnuSelect.Text = "Select";
			this.mnuSelect.Click += new System.EventHandler(this.mnuSelect_Click);
			// 
			// mnuCancel
			// 
			this.mnuCancel.Text = "Cancel";
			this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
			// 
			// lblFolder
			// 
			this.lblFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFolder.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(240, 20);
			// 
			// lstEntries
			// 
			this.lstEntries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstEntries.Name = "lstEntries";
			this.lstEntries.TabIndex = 0;
			this.lstEntries.DoubleClick += new System.EventHandler(this.lstEntries_DoubleClick);
			// 
			// frmOpenFileDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.lstEntries);
			this.Controls.Add(this.lblFolder);
			this.Menu = this.mainMenu1;
			this.Name = "frmOpenFileDialog";
			this.ResumeLayout(false);
		}
	}
}
