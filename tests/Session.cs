using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorleRel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorleRel.Tests
{
    /// <summary>
    /// One main window, made as the program makes it, on the one window thread of the test run,
    /// and the device stand-in joined to /dev/ttyUSB{n} by socat.
    /// </summary>
    public class Session : IDisposable
    {
        private static Control ui;
        private static int port_number = 20;
        public readonly mainForm Form;
        public readonly string Port = "/dev/ttyUSB" + Interlocked.Increment(ref port_number);
        private readonly Process socat;

        static Session()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control control = null;
            Thread thread = new Thread(() =>
            {
                control = new Control();
                IntPtr handle = control.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            ui = control;
        }

        /// <param name="device">The stand-in's command line after Device.exe, or null for a device that never answers.</param>
        public Session(string device = "000000 A01 H02 P03 862000000000001")
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device.exe");
            string peer = device == null ? "SYSTEM:'cat >/dev/null'" : "EXEC:'mono " + exe + " " + device + "'";
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " " + peer) { UseShellExecute = false });
            Until(() => File.Exists(Port));
            Form = Do(() =>
            {
                Program.password = "000000";
                Program.software_version = Program.hardware_version = Program.protocol_version = Program.imei = "N/A";
                mainForm form = new mainForm();
                form.Show();
                return form;
            });
        }

        public static T Do<T>(Func<T> f)
        {
            return (T)ui.Invoke(f);
        }

        public static void Do(Action a)
        {
            ui.Invoke(a);
        }

        /// <summary>Runs on the window thread without waiting, for what opens a dialog.</summary>
        public static void Post(Action a)
        {
            ui.BeginInvoke(a);
        }

        public static void Until(Func<bool> condition, int seconds = 15)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while (!Do(condition))
            {
                Assert.True(DateTime.Now < deadline, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>A private member of an object of the program, by name.</summary>
        public static T Get<T>(object owner, string name)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = owner.GetType().GetField(name, flags);
            return (T)(field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, flags).GetValue(owner));
        }

        public T Get<T>(string name)
        {
            return Do(() => Get<T>(Form, name));
        }

        public void Click(string button)
        {
            Do(() => Get<ToolStripButton>(Form, button).PerformClick());
        }

        /// <summary>Follows a page link of the navigation list, as a click on it does.</summary>
        public void Link(string name)
        {
            Do(() =>
            {
                LinkLabel link = Get<LinkLabel>(Form, name);
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            });
        }

        /// <summary>Opens the port typed into the port box and waits for the first phase to end.</summary>
        public void Open()
        {
            Do(() => Get<ToolStripComboBox>(Form, "TSCB_PORT").Text = Port);
            Click("TSB_OPEN");
            Idle();
        }

        /// <summary>Waits until no command executes or waits.</summary>
        public void Idle(int seconds = 15)
        {
            Until(() => Form.Executing_CMD == null && Form.Queue_ATCs.Count == 0, seconds);
        }

        /// <summary>Waits for a GVMessageBox, closes it and returns its text.</summary>
        public string Box()
        {
            GVMessageBox box = null;
            Until(() => (box = Application.OpenForms.OfType<GVMessageBox>().FirstOrDefault()) != null);
            return Do(() =>
            {
                string text = box.Controls["LB_TEXT"].Text;
                box.Close();
                return text;
            });
        }

        public string SendBox
        {
            get { return Do(() => Form.TB_SEND_MAINFORM.Text); }
        }

        public string LastLog
        {
            get { return Do(() => Get<ListBox>(Form, "LB_LOG").Items.Cast<string>().Last()); }
        }

        public void Dispose()
        {
            Do(() => Form.Close());
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
        }
    }
}
