/*
 * Shows a modal list of running program names from which the user picks one. ShowSelectProcess
 * fills the list from DeviceProcess.GetProcesses, opens the dialog and then reads isSelected,
 * which is set true only by the Select item or a double-click just before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AldaVik
{
	/// <summary>
	/// Lists the names of the running programs and returns the one the user picks.
	/// </summary>
	public class frmTaskList : Form
	{
		/// <summary>
		/// Reset before each ShowDialog, so a pick from an earlier showing cannot leak into a
		/// Cancel.
		/// </summary>
		private bool isSelected;
		private MainMenu mainMenu1;
		private MenuItem mnuSelect;
		private MenuItem mnuCancel;
		private ListBox lstProcesses;

		public frmTaskList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each program name is listed once, sorted. Returns "" on cancel or when nothing is
		/// selected.
		/// </summary>
		public string ShowSelectProcess()
		{
			List<string> names = new List<string>();
			try
			{
				foreach (DeviceProcess proc in DeviceProcess.GetProcesses())
				{
					// Contains is case-sensitive, so two names that differ only in case are both
					// listed.
					if (!names.Contains(proc.ProcessName))
						names.Add(proc.ProcessName);
				}
			}
			catch (Exception err)
			{
				// A listing failure is logged, not thrown; the dialog still opens, with an empty
				// list if GetProcesses failed.
				AldaVik.addToLog("Error while listing processes.\n" + err.Message);
			}
			names.Sort(StringComparer.OrdinalIgnoreCase);
			lstProcesses.DataSource = names;

			isSelected = false;
			ShowDialog();
			if (isSelected && lstProcesses.SelectedItem != null)
				return lstProcesses.SelectedItem.ToString();
			return "";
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
			this.lstProcesses = new System.Windows.Forms.ListBox();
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
			// lstProcesses
			// 
			this.lstProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstProcesses.Name = "lstProcesses";
			this.lstProcesses.TabIndex = 0;
			this.lstProcesses.DoubleClick += new System.EventHandler(this.mnuSelect_Click);
			// 
			// frmTaskList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.lstProcesses);
			this.Menu = this.mainMenu1;
			this.Name = "frmTaskList";
			this.Text = "Select Program";
			this.ResumeLayout(false);
		}
	}
}
