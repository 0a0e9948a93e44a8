// Stand-in for the phone's Microsoft.WindowsCE.Forms.InputPanel (the soft keyboard).
// The phone has one panel: Enabled is shared by every instance, and changing it raises
// EnabledChanged on each of them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        static bool enabled;
        static readonly List<InputPanel> panels = new List<InputPanel>();

        public event EventHandler EnabledChanged;

        public InputPanel()
        {
            lock (panels) panels.Add(this);
        }

        public InputPanel(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                Console.Error.WriteLine("[phone] soft keyboard " + (value ? "shown" : "hidden"));
                InputPanel[] all;
                lock (panels) all = panels.ToArray();
                foreach (InputPanel panel in all)
                    if (panel.EnabledChanged != null)
                        panel.EnabledChanged(panel, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The panel's fixed place: the bottom 160 pixels of the 480x640 screen.
        /// </summary>
        public Rectangle Bounds
        {
            get { return new Rectangle(0, 480, 480, 160); }
        }

        protected override void Dispose(bool disposing)
        {
            lock (panels) panels.Remove(this);
            base.Dispose(disposing);
        }
    }
}
