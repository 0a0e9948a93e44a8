/*
 * Shows a full-screen, topmost overlay for a recognised gesture. Display picks one of several
 * stacked picture boxes and a label text from the gesture and the face-down flag, shows the form
 * and arms tmrKill, whose tick hides the form again after the given number of milliseconds.
 * Display can be called from another thread, and then it re-invokes itself on the thread that owns
 * the form's window handle, which Initialize creates. The timer tick and a tap only hide the form
 * and never close it, so the same instance can be shown again by the next Display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using AldaVik;

namespace GTrigger
{   
    /// <summary>
    /// Full-screen, topmost overlay that briefly shows a picture and a label for the last gesture,
    /// then hides itself.
    /// </summary>
    public class frmOSD : Form
    {

        #region Constructor
        /// <summary>
        /// Designer setup runs first and is then partly overridden: the designer's gray back colour
        /// becomes transparent and label1 turns from white to lime on black.
        /// </summary>
        public frmOSD()
        {
            InitializeComponent();

            this.SuspendLayout();
            // The SupportsTransparentBackColor style must be set before the next line, because
            // Windows Forms throws when a control is given a transparent back colour without that
            // style.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.TopMost = true;
            label1.BackColor = Color.Black;
            label1.ForeColor = Color.Lime;

            // The timer stays off until Display sets a real interval, so no tick can hide the form
            // before it has been shown.
            tmrKill.Enabled = false;
             
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.WindowState = FormWindowState.Maximized;

            // Designer code leaves five of the seven gesture pictures visible, so they are all
            // hidden here and none shows before the first Display.
            HideAll();

            // Menu
            this.Menu = null;

            this.ResumeLayout();
        }
        #endregion
        #region Initilize
        /// <summary>
        /// The window handle is created on the thread that calls this method, and later Invoke
        /// calls from Display are marshalled to that thread. It should therefore run on the thread
        /// that pumps the form's messages.
        /// </summary>
        public void Initialize()
        {
            this.SuspendLayout();
            this.TopMost = true;
            label1.BackColor = Color.Black;
            label1.ForeColor = Color.Lime;

            tmrKill.Enabled = false;

            // Showing and then hiding the form forces its window handle to be created, so
            // InvokeRequired and Invoke work before the first Display call.
            this.Visible = true;
            this.Hide();            

            this.ResumeLayout();
        }
        #endregion        

        #region Major Methods
        /// <summary>
        /// Only the seven gesture pictures are hidden. The two labels and the white pictureBox2
        /// frame are left as they are.
        /// </summary>
        private void HideAll()
        {
            picXLtoR.Visible = false;
            picXRtoL.Visible = false;
            picYTtoB.Visible = false;
            picYBtoT.Visible = false;
            picZFtoB.Visible = false;
            picZBtoF.Visible = false;
            picInit.Visible = false;
        }

        /// <summary>
        /// Has the same signature as Display, so Invoke can pass the five boxed arguments straight
        /// back into it.
        /// </summary>
        private delegate void DisplayDel(string userTxtMessage, string userString, AldaVik.AldaVik.ActionGestures gesture, int milliseconds, bool isDeviceUpsideDown);

        //Displays the form for the specified period
        public void Display(string userTxtMessage, string userString, AldaVik.AldaVik.ActionGestures gesture, int milliseconds, bool isDeviceUpsideDown)
        {
            // Display can be called from the service thread, so off the UI thread the same call is
            // marshalled back with Invoke, which blocks the caller until the overlay has been set
            // up.
            if (this.InvokeRequired)
            {
                DisplayDel del = new DisplayDel(Display);
                // The array order must match the parameter order of Display, or Invoke fails with
                // a type or count mismatch.
                Object[] args = { userTxtMessage, userString, gesture, milliseconds, isDeviceUpsideDown };
                this.Invoke(del, args);                
            }
            else
            {
                // The timer is stopped before anything else so that a tick from the previous
                // display cannot hide this one halfway through the update.
                this.tmrKill.Enabled = false;
                // Stays empty for Initial and for any gesture value not named in either switch, so
                // label1 then shows only the user's message.
                string tmpMessage = "";
                // Only one gesture picture may be visible at a time. Every picture shares the same
                // spot, so any left over would show through.
                this.HideAll();
                // When the phone lies face down the screen is mirrored, so the X and Z gestures
                // name the opposite direction while the same picture is still shown. Y keeps its
                // wording with an "FD" prefix.
                if (!isDeviceUpsideDown)
                {
                    switch (gesture)
                    {
                        case AldaVik.AldaVik.ActionGestures.XLeftToRight:
                            this.picXLtoR.Visible = true;
                            tmpMessage = "Left to Right";
                            break;
                        case AldaVik.AldaVik.ActionGestures.XRightToLeft:
                            this.picXRtoL.Visible = true;
                            tmpMessage = "Right to Left";
                            break;
                        case AldaVik.AldaVik.ActionGestures.YTopToBottom:
                            this.picYTtoB.Visible = true;
                            tmpMessage = "Top to Bottom";
                            break;
                        case AldaVik.AldaVik.ActionGestures.YBottomToTop:
                            this.picYBtoT.Visible = true;
                            tmpMessage = "Bottom to Top";
                            break;
                        case AldaVik.AldaVik.ActionGestures.ZFrontToBack:
                            this.picZFtoB.Visible = true;
                            tmpMessage = "Front to Back";
                            break;
                        case AldaVik.AldaVik.ActionGestures.ZBackToFront:
                            this.picZBtoF.Visible = true;
                            tmpMessage = "Back to Front";
                            break;
                        case AldaVik.AldaVik.ActionGestures.Initial:
                            this.picInit.Visible = true;
                            break;
                    }
                }
                else
                {
                    switch (gesture)
                    {
                        case AldaVik.AldaVik.ActionGestures.XLeftToRight:
                            this.picXLtoR.Visible = true;
                            tmpMessage = "FD Right to Left";
                            break;
                        case AldaVik.AldaVik.ActionGestures.XRightToLeft:
                            this.picXRtoL.Visible = true;
                            tmpMessage = "FD Left to Right";
                            break;
                        case AldaVik.AldaVik.ActionGestures.YTopToBottom:
                            this.picYTtoB.Visible = true;
                            tmpMessage = "FD Top to Bottom";
                            break;
                        case AldaVik.AldaVik.ActionGestures.YBottomToTop:
                            this.picYBtoT.Visible = true;
                            tmpMessage = "FD Bottom to Top";
                            break;
                        case AldaVik.AldaVik.ActionGestures.ZFrontToBack:
                            this.picZFtoB.Visible = true;
                            tmpMessage = "FD Back to Front";
                            break;
                        case AldaVik.AldaVik.ActionGestures.ZBackToFront:
                            this.picZBtoF.Visible = true;
                            tmpMessage = "FD Front to Back";
                            break;
                        case AldaVik.AldaVik.ActionGestures.Initial:
                            this.picInit.Visible = true;
                            break;
                    }
                }
                // A blank or whitespace-only user message falls back to the gesture name. For
                // Initial that name stays empty. A null userTxtMessage would throw here.
                this.label1.Text = (userTxtMessage.Trim() == "") ? tmpMessage : userTxtMessage;
                // userString is shown exactly as passed, with no fallback, so an empty value
                // leaves the second label blank.
                this.lblUserString.Text = userString;
                
                // Show comes after both texts and the picture are set, so the first paint already
                // has the new content.
                this.Show();
                // DoEvents lets the overlay paint before the timer starts, because the caller may
                // be blocked on the service thread.
                Application.DoEvents();

                // Interval must be positive, or setting it throws. The timer is stopped first and
                // re-armed here, so a new gesture restarts the countdown instead of hiding early.
                tmrKill.Interval = milliseconds;
                tmrKill.Enabled = true;
            }
        }
        #endregion

        #region Event Hadling
        /// <summary>
        /// Turning the timer off makes each Display produce a single tick. Otherwise the form would
        /// keep being hidden every interval.
        /// </summary>
        void tmrKill_Tick(object sender, EventArgs e)
        {
            this.tmrKill.Enabled = false;
            this.Hide();            
        }        
        #endregion

        #region Form Events
        /// <summary>
        /// A tap anywhere on the form dismisses it early. The timer keeps running and its tick just
        /// hides the form again.
        /// </summary>
        private void frmOSD_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// The background is never painted, so the transparent form does not paint over what is
        /// behind it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do Nothing
        }

        /// <summary>
        /// base.Dispose runs whether or not disposing is set, so the form's own controls and handle
        /// are released in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Created Code
        private IContainer components;
        private Label label1;
        private Timer tmrKill;
        private PictureBox picXRtoL;
        /// <summary>
        /// pictureBox2 is a white 408x316 panel at (38,111) and is added to Controls last, so it
        /// sits behind the others and leaves a 4-pixel white border around the labels and pictures.
        /// </summary>
        private PictureBox pictureBox2;
        private Label lblUserString;
        private PictureBox picXLtoR;
        private PictureBox picYTtoB;
        private PictureBox picYBtoT;
        private PictureBox picZFtoB;
        private PictureBox picZBtoF;
        private PictureBox picInit;        

        /// <summary>
        /// The six direction pictures share the position (42,154) and the size 400x195, while
        /// picInit sits 5 pixels lower and stretches its image. Whichever single picture is visible
        /// therefore fills the slot between label1, which ends at y 151, and lblUserString, which
        /// starts at y 352.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOSD));
            this.label1 = new System.Windows.Forms.Label();
            this.tmrKill = new System.Windows.Forms.Timer();
            this.picXRtoL = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblUserString = new System.Windows.Forms.Label();
            this.picXLtoR = new System.Windows.Forms.PictureBox();
            this.picYTtoB = new System.Windows.Forms.PictureBox();
            this.picYBtoT = new System.Windows.Forms.PictureBox();
            this.picZFtoB = new System.Windows.Forms.PictureBox();
            this.picZBtoF = new System.Windows.Forms.PictureBox();
            this.picInit = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // label1
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(42, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 36);
            this.label1.Text = "Test";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // tmrKill
            this.tmrKill.Tick += new System.EventHandler(this.tmrKill_Tick);
            // picXRtoL
            this.picXRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.picXRtoL.Image = ((System.Drawing.Image)(resources.GetObject("picXRtoL.Image")));
            this.picXRtoL.Location = new System.Drawing.Point(42, 154);
            this.picXRtoL.Name = "picXRtoL";
            this.picXRtoL.Size = new System.Drawing.Size(400, 195);
            this.picXRtoL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // pictureBox2
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Location = new System.Drawing.Point(38, 111);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(408, 316);
            // lblUserString
            this.lblUserString.BackColor = System.Drawing.Color.Black;
            this.lblUserString.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblUserString.ForeColor = System.Drawing.Color.Lime;
            this.lblUserString.Location = new System.Drawing.Point(42, 352);
            this.lblUserString.Name = "lblUserString";
            this.lblUserString.Size = new System.Drawing.Size(400, 71);
            this.lblUserString.Text = "Send Keys \"{ENTER}\" to Active Window";
            this.lblUserString.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // picXLtoR
            this.picXLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.picXLtoR.Image = ((System.Drawing.Image)(resources.GetObject("picXLtoR.Image")));
            this.picXLtoR.Location = new System.Drawing.Point(42, 154);
            this.picXLtoR.Name = "picXLtoR";
            this.picXLtoR.Size = new System.Drawing.Size(400, 195);
            this.picXLtoR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // picYTtoB
            this.picYTtoB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.picYTtoB.Image = ((System.Drawing.Image)(resources.GetObject("picYTtoB.Image")));
            this.picYTtoB.Location = new System.Drawing.Point(42, 154);
            this.picYTtoB.Name = "picYTtoB";
            this.picYTtoB.Size = new System.Drawing.Size(400, 195);
            this.picYTtoB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // picYBtoT
            this.picYBtoT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.picYBtoT.Image = ((System.Drawing.Image)(resources.GetObject("picYBtoT.Image")));
            this.picYBtoT.Location = new System.Drawing.Point(42, 154);
            this.picYBtoT.Name = "picYBtoT";
            this.picYBtoT.Size = new System.Drawing.Size(400, 195);
            this.picYBtoT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // picZFtoB
            this.picZFtoB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.picZFtoB.Image = ((System.Drawing.Image)(resources.GetObject("picZFtoB.Image")));
            this.picZFtoB.Location = new System.Drawing.Point(42, 154);
            this.picZFtoB.Name = "picZFtoB";
            this.picZFtoB.Size = new System.Drawing.Size(400, 195);
            this.picZFtoB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // picZBtoF
            this.picZBtoF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.picZBtoF.Image = ((System.Drawing.Image)(resources.GetObject("picZBtoF.Image")));
            this.picZBtoF.Location = new System.Drawing.Point(42, 154);
            this.picZBtoF.Name = "picZBtoF";
            this.picZBtoF.Size = new System.Drawing.Size(400, 195);
            this.picZBtoF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picZBtoF.Visible = false;
            // picInit
            this.picInit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.picInit.Image = ((System.Drawing.Image)(resources.GetObject("picInit.Image")));
            this.picInit.Location = new System.Drawing.Point(42, 159);
            this.picInit.Name = "picInit";
            this.picInit.Size = new System.Drawing.Size(400, 195);
            this.picInit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picInit.Visible = false;
            // frmOSD
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(480, 640);
            this.ControlBox = false;
            this.Controls.Add(this.lblUserString);
            this.Controls.Add(this.picInit);
            this.Controls.Add(this.picZBtoF);
            this.Controls.Add(this.picZFtoB);
            this.Controls.Add(this.picYBtoT);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picYTtoB);
            this.Controls.Add(this.picXLtoR);
            this.Controls.Add(this.picXRtoL);
            this.Controls.Add(this.pictureBox2);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "frmOSD";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Click += new System.EventHandler(this.frmOSD_Click);
            this.ResumeLayout(false);

        }

        #endregion


    }
    
}
