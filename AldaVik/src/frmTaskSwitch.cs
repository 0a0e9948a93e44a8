/*
 * A borderless task-switch popup that lists visible top-level windows with titles, sorted by
 * title, and brings the chosen one to the front. ShowTasks rebuilds the list on every call. Mode 0
 * shows the form for a pick, and negative or positive modes step the selection with wraparound.
 * lstTasks_SelectedValueChanged activates the selected handle, but isLoaded blocks it while a
 * rebuild is binding the list. currentMode decides whether it then hides the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace AldaVik
{
    public partial class frmTaskSwitch : Form
    {
        const uint GW_HWNDFIRST = 0;
        const uint GW_HWNDLAST = 1;
        const uint GW_HWNDNEXT = 2;
        const uint GW_HWNDPREV = 3;
        const uint GW_OWNER = 4;
        const uint GW_CHILD = 5;

        bool isLoaded;
        /// <summary>
        /// Mode of the last ShowTasks call. lstTasks_SelectedValueChanged hides the form only when
        /// it is 0.
        /// </summary>
        int currentMode;

        public frmTaskSwitch()
        {
            InitializeComponent();
            isLoaded = false;
            currentMode = 0;
            FormBorderStyle = FormBorderStyle.None;
        }

        [DllImport("coredll.dll")]
        static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int GetWindowText(IntPtr hWnd, [Out] StringBuilder lpString, int nMaxCount);
        [DllImport("coredll.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("coredll.dll")]
        static extern int GetWindowLong(IntPtr hWnd, int cmd);

        [DllImport("coredll.dll")]
        static extern IntPtr GetActiveWindow();

        [DllImport("coredll.dll")]
        static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("coredll.dll")]
        static extern bool IsWindow(IntPtr handle);
        [DllImport("coredll.dll")]
        static extern bool IsWindowVisible(IntPtr handle);
        [DllImport("coredll.dll")]
        static extern bool IsWindowEnabled(IntPtr handle);

        private void frmTaskSwitch_Load(object sender, EventArgs e)
        {
            int swidth = Screen.PrimaryScreen.WorkingArea.Width;
            int sheight = Screen.PrimaryScreen.WorkingArea.Height;
            // Example: a 480 by 640 working area and a 20-high button give 380 by 264 at (50,
            // 188). Setting Bounds raises Resize when the size changes, and Resize lays out the
            // controls.
            int myWidth = 240 + 140;
            int myHeight = 120 + 124 + btnCancel.Height;
            Bounds = new Rectangle((swidth - myWidth) / 2,
                (sheight - myHeight) / 2, myWidth, myHeight);
        }

        public void ShowTasks(int mode)
        {
            // The rebuild resets the selection to the first window kept in z-order. Each step
            // therefore moves one place from that window, not from the previous step's choice.
            getRunningWindowList();
            currentMode = mode;
            if (mode == 0)
            {
                Show();
                lstTasks.Focus();
            }
            else if (mode < 0)
            {
                if (lstTasks.Items.Count != 0)
                {
                    if (lstTasks.SelectedIndex != 0)
                    {
                        lstTasks.SelectedIndex -= 1;
                    }
                    else
                    {
                        // Wraps backward: with three entries, index 0 goes to 2. The change raises
                        // SelectedValueChanged, which activates the window without hiding the
                        // form.
                        lstTasks.SelectedIndex = lstTasks.Items.Count - 1;
                    }
                }
            }
            else if (mode > 0)
            {
                if (lstTasks.Items.Count != 0)
                {
                    if (lstTasks.SelectedIndex != lstTasks.Items.Count - 1)
                    {
                        lstTasks.SelectedIndex += 1;
                    }
                    else
                    {
                        // Wraps forward: with three entries, index 2 goes to 0.
                        lstTasks.SelectedIndex = 0;
                    }
                }
            }
        }

        void getRunningWindowList()
        {
            List<KeyValuePair<string, IntPtr>> windowList = new List<KeyValuePair<string, IntPtr>> { };
            IntPtr defaultSelected = IntPtr.Zero;
            // Any exception ends the walk early, and windows already collected are still listed.
            try
            {
                IntPtr hWnd = IntPtr.Zero;
                hWnd = GetActiveWindow();
                // Moves from the active window to the first window at its z-order level. The loop
                // then follows GW_HWNDNEXT until it gets zero.
                hWnd = GetWindow(hWnd, GW_HWNDFIRST);
                if (hWnd == IntPtr.Zero)
                {
                    hWnd = GetWindow(hWnd, GW_CHILD);
                }
                bool retVal;
                while (hWnd != IntPtr.Zero)
                {
                    retVal = IsWindow(hWnd);
                    if ((retVal == true) && (IsWindowVisible(hWnd)))
                    {
                        IntPtr parentWnd = IntPtr.Zero;
                        try
                        {
                            parentWnd = GetParent(hWnd);
                        }
                        catch
                        {
                        }
                        // A window is kept only if it has no parent, a non-empty title, a title
                        // not on the exclude list and a title not already listed. Among titles
                        // that are equal ignoring case, the first in z-order wins.
                        if (parentWnd == IntPtr.Zero)
                        {
                            Int32 titleLength = GetWindowTextLength(hWnd);
                            if (titleLength > 0)
                            {
                                string windowText = AldaVik.GetWinText(hWnd).Trim();

                                if ((AldaVik.CheckWinExcludeList(windowText) == false) && (CheckForDialogs(windowList, windowText) == false))
                                {
                                    // The first window kept in z-order becomes the default
                                    // selection, whatever its place after sorting.
                                    if (windowList.Count == 0)
                                        defaultSelected = hWnd;
                                    windowList.Add(new KeyValuePair<string, IntPtr>(windowText, hWnd));
                                }
                            }
                        }
                    }
                    hWnd = GetWindow(hWnd, GW_HWNDNEXT);
                }
            }
            catch
            {
            }

            // String.CompareTo orders the titles by the current culture.
            windowList.Sort(delegate(KeyValuePair<string, IntPtr> t1, KeyValuePair<string, IntPtr> t2)
                { return t1.Key.CompareTo(t2.Key); } );
            // Cleared on every build, so binding the list and setting SelectedValue, which may
            // raise SelectedValueChanged, bring no window to the front.
            isLoaded = false;
            // Titles are shown, and each entry's value is its window handle, so SelectedValue
            // yields an IntPtr.
            lstTasks.DisplayMember="Key";
            lstTasks.ValueMember="Value";
            lstTasks.DataSource = windowList;
            lstTasks.SelectedValue = defaultSelected;
            // If the default handle selects nothing, for example when the list is empty, the first
            // entry titled START, ignoring case, is selected. Further titles in the array would be
            // tried in order.
            if (lstTasks.SelectedIndex == -1)
            {
                string[] searchStrings = new string[] { "START" };
                for (int tryPos = 0; tryPos < searchStrings.Length; tryPos++)
                {
                    for (int pos = 0; pos < lstTasks.Items.Count; pos++)
                    {
                        if (((KeyValuePair<string, IntPtr>)(lstTasks.Items[pos])).Key.Equals(searchStrings[tryPos], StringComparison.OrdinalIgnoreCase))
                        {
                            lstTasks.SelectedIndex = pos;
                            break;
                        }
                    }
                    if (lstTasks.SelectedIndex != -1)
                        break;
                }
            }
            lstTasks.Refresh();
            // Set only after the build so that binding the list does not bring a window to the
            // front before the user chooses.
            isLoaded = true;
        }

        /// <summary>
        /// Returns true if any entry already has this title, compared ordinally ignoring case. An
        /// empty list gives false.
        /// </summary>
        static bool CheckForDialogs(List<KeyValuePair<string, IntPtr>> windowList, string value)
        {
            foreach (KeyValuePair<string, IntPtr> item in windowList)
            {
                if (item.Key.Equals(value, StringComparison.OrdinalIgnoreCase) == true) 
                    return true;
            }
            return false;
        }

        private void lstTasks_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!isLoaded)
                return;
            if (lstTasks.SelectedValue == null)
                return;
            IntPtr rsltIntPtr = (IntPtr)lstTasks.SelectedValue;
            // A failure while activating is ignored, and in mode 0 the form is still hidden.
            try
            {
                AldaVik.SetForegroundWindow(rsltIntPtr);
            }
            catch
            {
            }
            if (currentMode == 0)
            {
                Hide();
            }
        }

        private void frmTaskSwitch_Resize(object sender, EventArgs e)
        {
            // Example: a 380 by 264 form with a 20-high button gives a 374 by 237 list at (3, 3).
            // The button goes at y 240 with the same width.
            Rectangle listRect = new Rectangle(3, 3, this.Width - 6, this.Height - 7 - btnCancel.Height);
            lstTasks.Bounds = listRect;
            Rectangle cancelRect = new Rectangle(3, lstTasks.Top + lstTasks.Height, this.Width - 6, btnCancel.Height);
            btnCancel.Bounds = cancelRect;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void lstTasks_LostFocus(object sender, EventArgs e)
        {
        }

        private void frmTaskSwitch_LostFocus(object sender, EventArgs e)
        {
        }
    }
}
