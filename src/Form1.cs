/*
 * Polls serial ports for a hardware key and blocks keyboard and mouse input whenever the key is
 * absent. Form1_Load clears portID and starts Timer1. On each tick, when no port is known or the
 * port is closed, Find_Dongle scans the registry's serial devices and calls test4dongle on each
 * candidate. Once a port is open, the CTS line decides the state: held turns the form light gray
 * and unblocks input, and anything else turns it red and blocks input. The tick handler and the
 * search share the sp port and the portID field, and FormClosing cancels every close request so
 * the form stays up.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace APProtect
{
    [DesignerGenerated()]
    public class Form1 : System.Windows.Forms.Form
    {
        [DebuggerNonUserCode()]
        public Form1()
        {
            // The handlers are attached before InitializeComponent, so they are in place before
            // Timer1 can be enabled in Form1_Load.
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form1_FormClosing);
            Load += new System.EventHandler(Form1_Load);
            InitializeComponent();
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Passing true blocks keyboard and mouse input and false releases it. No caller here
        /// checks the returned value.
        /// </summary>
        [DllImport("User32", EntryPoint = "BlockInput", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool BlockInput(bool fBlockIt);

        [AccessedThroughProperty("sp")]
        private System.IO.Ports.SerialPort _sp;

        internal virtual System.IO.Ports.SerialPort sp
        {
            [DebuggerNonUserCode()]
            get
            {
                return _sp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _sp = value;
            }
        }

        [AccessedThroughProperty("Timer1")]
        private System.Windows.Forms.Timer _Timer1;

        internal virtual System.Windows.Forms.Timer Timer1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Timer1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                // Replacing the timer moves the Tick handler from the old instance to the new one,
                // and assigning null only detaches it.
                EventHandler obj = Timer1_Tick;
                if (_Timer1 is object)
                {
                    _Timer1.Tick -= obj;
                }

                _Timer1 = value;
                if (_Timer1 is object)
                {
                    _Timer1.Tick += obj;
                }
            }
        }

        [AccessedThroughProperty("PictureBox1")]
        private System.Windows.Forms.PictureBox _PictureBox1;

        public virtual System.Windows.Forms.PictureBox PictureBox1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _PictureBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                EventHandler obj = PictureBox1_Click;
                if (_PictureBox1 is object)
                {
                    _PictureBox1.Click -= obj;
                }

                _PictureBox1 = value;
                if (_PictureBox1 is object)
                {
                    _PictureBox1.Click += obj;
                }
            }
        }

        [AccessedThroughProperty("lStatus")]
        private System.Windows.Forms.Label _lStatus;

        internal virtual System.Windows.Forms.Label lStatus
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lStatus;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lStatus = value;
            }
        }

        // Required by the Windows Form Designer
        // Do not modify the contents of this procedure using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            sp = new SerialPort(components);
            Timer1 = new Timer(components);
            PictureBox1 = new PictureBox();
            lStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)PictureBox1).BeginInit();
            SuspendLayout();
            // 
            // sp
            // 
            sp.PortName = "COM99";
            // 
            // PictureBox1
            // 
            PictureBox1.BackgroundImage = (Image)resources.GetObject("PictureBox1.BackgroundImage");
            PictureBox1.BackgroundImageLayout = ImageLayout.Center;
            PictureBox1.Location = new Point(-4, -8);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new Size(136, 126);
            PictureBox1.TabIndex = 0;
            PictureBox1.TabStop = false;
            // 
            // lStatus
            // 
            lStatus.AutoSize = true;
            lStatus.BackColor = Color.Transparent;
            lStatus.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lStatus.Location = new Point(12, 90);
            lStatus.Name = "lStatus";
            lStatus.Size = new Size(27, 9);
            lStatus.TabIndex = 1;
            lStatus.Text = "Label1";
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(124, 108);
            Controls.Add(lStatus);
            Controls.Add(PictureBox1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form1";
            Text = "AccessPack";
            ((System.ComponentModel.ISupportInitialize)PictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Stops message boxes from stacking. MsgBox is modal but still pumps messages, so Timer1
        /// keeps ticking and can fail again while the box is open.
        /// </summary>
        private bool showingError;

        private void Timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The non-short-circuit | evaluates both sides. The search runs on the first tick,
                // because portID starts empty, and again after any tick that left the port closed.
                if (Operators.CompareString(portID, "", false) == 0 | !sp.IsOpen)
                {
                    lStatus.Text = "Searching for AccessPack";
                    // Lets the label repaint before the scan, which opens ports one by one and can
                    // take a while.
                    Application.DoEvents();
                    if (Find_Dongle())
                    {
                        lStatus.Text = "Found " + portID;
                        // PortName can only be changed while the port is closed, which test4dongle
                        // guarantees by closing it before returning.
                        sp.PortName = portID;
                        try
                        {
                            sp.Open();
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            lStatus.Text = "Connect error";
                            if (sp.IsOpen)
                                sp.Close();
                            ProjectData.ClearProjectError();
                        }

                        lStatus.Text = "";
                        // Returning skips the CTS check, so the lock state set by the previous
                        // tick stays until the next tick.
                        return;
                    }
                }

                // If the search found nothing, the port is still closed and control falls to the
                // else branch, which locks input.
                if (sp.IsOpen)
                {
                    lStatus.Text = "";
                    // A held CTS line is the sign that the key is present. Pulling the key drops
                    // CTS, and the next tick blocks input again.
                    if (sp.CtsHolding)
                    {
                        BackColor = Color.LightGray;
                        BlockInput(false);
                    }
                    else
                    {
                        BackColor = Color.Red;
                        BlockInput(true);
                    }
                }
                else
                {
                    BackColor = Color.Red;
                    BlockInput(true);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Closing the port makes the next tick search again, and input stays blocked until
                // the key is found.
                if (sp.IsOpen)
                    sp.Close();
                BackColor = Color.Red;
                BlockInput(true);
                if (!showingError)
                {
                    showingError = true;
                    Interaction.MsgBox("Outer loop error");
                    showingError = false;
                }
                ProjectData.ClearProjectError();
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request is cancelled, whatever its CloseReason, so the user cannot
            // dismiss the form.
            e.Cancel = true;
        }

        /// <summary>
        /// The port is a match when CTS is held right after opening, and it is closed again
        /// before returning in every case, so the caller must open it itself.
        /// </summary>
        private bool test4dongle(int i)
        {
            try
            {
                // The port number becomes a name, for example 7 becomes "COM7".
                sp.PortName = "COM" + i.ToString();
                sp.Open();
                // A false result covers both a CTS line that is not held and a port that could not be
                // opened, so the caller cannot tell these apart.
                if (sp.CtsHolding)
                {
                    sp.Close();
                    return true;
                }
                else
                {
                    sp.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from opening a missing or busy port are swallowed here and end as a
                // false result.
                ProjectData.SetProjectError(ex);
                if (sp.IsOpen)
                    sp.Close();
                ProjectData.ClearProjectError();
            }

            return false;
        }

        /// <summary>
        /// Empty until Find_Dongle succeeds, and only Find_Dongle sets it. It is never cleared, so
        /// a later search overwrites it only when a key is found.
        /// </summary>
        private string portID;

        private bool Find_Dongle()
        {
            bool found = false;
            int i;
            Microsoft.Win32.RegistryKey regPort;
            string sComPort;
            string[] ports;
            try
            {
                // Under this key each value name is a device name and each value's data is the COM
                // port name it maps to. If the key is absent, regPort is null and the exception
                // lands in the outer catch, so the method returns false.
                regPort = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM", false);
                ports = regPort.GetValueNames();
                foreach (var val in ports)
                {
                    // Only devices whose names contain SILABSER or SLABSER, compared
                    // case-insensitively via ToUpper, are probed. Every other serial port is
                    // ignored.
                    if (val.ToUpper().Contains("SILABSER") | val.ToUpper().Contains("SLABSER"))
                    {
                        sComPort = Conversions.ToString(regPort.GetValue(val));
                        // Substring(3) drops the "COM" prefix, so "COM12" yields "12" and then 12.
                        // Data shorter than three characters throws, which ends the whole scan
                        // through the outer catch.
                        if (Versioned.IsNumeric(sComPort.Substring(3)))
                        {
                            i = Conversions.ToInteger(sComPort.Substring(3));
                            if (test4dongle(i))
                            {
                                portID = "COM" + Conversions.ToString(i);
                                found = true;
                                // The scan stops at the first match, so when several candidates
                                // hold CTS, the one listed first in the registry wins.
                                break;
                            }
                            else
                            {
                                // A port that fails the first probe gets exactly one more probe
                                // before the loop moves to the next device.
                                try
                                {
                                    if (test4dongle(i))
                                    {
                                        portID = "COM" + Conversions.ToString(i);
                                        found = true;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ProjectData.SetProjectError(ex);
                                    ProjectData.ClearProjectError();
                                }
                            }
                        }
                    }
                }

                regPort.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            // On false, portID keeps whatever value it had before the call.
            return found;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // An empty portID forces the first tick into the search branch.
            portID = "";
            Timer1.Enabled = true;
            // Pins the window near the top-left corner of the screen.
            Location = new Point(10, 10);
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {
        }
    }
}
