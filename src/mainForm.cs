/*
 * Drives a device over a serial port with a queue of AT commands. It sends one command at a time
 * and shows configuration pages in the main window. The toolbar handlers queue commands, and
 * CommandSend writes the current one and starts Timeout_Timer. sp_DataReceived hands incoming text
 * to DataParse on the UI thread, and once a reply ends in '$', CommandParse settles its outcome
 * before CommandSend moves on. Executing_CMD is the shared state: while it is non-null nothing new
 * is dequeued, and a complex command holds it through several sends, one per step. Read replies
 * are turned back into AT text in CommandTextList, and sent and received text gathers in
 * str_savelog until the save-log timer appends it to the chosen file.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BSE.Windows.Forms;
using System.IO.Ports;
using DorleRel.Cards;
using DorleRel.DeviceConfiguration;
using DorleRel.OtherSettings;
using System.IO;





namespace DorleRel
{
    public partial class mainForm : Form
    {
        /// <summary>Page key, such as "GTRTO", to the AT text that page builds.</summary>
        public Dictionary<string, string> CommandTextList = new Dictionary<string, string>();
        /// <summary>
        /// Commands waiting to be sent, in order. CommandSend dequeues one only when Executing_CMD
        /// is null, and closing the port or a password error empties the queue.
        /// </summary>
        public Queue<ATCommand> Queue_ATCs = new Queue<ATCommand>();
        /// <summary>
        /// The command that has been sent and is awaiting a reply, or null when idle. CommandSend
        /// sets it, and CommandParse clears it once a simple command, or the last step of a complex
        /// one, is settled. Closing the port also clears it.
        /// </summary>
        public ATCommand Executing_CMD;
        /// <summary>0: single commands; 1: a read-all batch; 2: a write-all batch.</summary>
        public int operate_all_configuration = 0;
        /// <summary>
        /// When false, CommandParse still logs outcomes but shows none of its message boxes.
        /// </summary>
        public bool command_back = true;
        /// <summary>
        /// Failures among the commands of a multi-command packet (GTGEO, GTPEO, GTCMD, GTIOB,
        /// GTFFC, GTUDF). CommandParse counts them, then reports and resets the count on the Device
        /// sleep reply that closes the packet.
        /// </summary>
        public int Command_error_count = 0;
        /// <summary>
        /// Timestamped sent and received text, appended on each send and each received chunk. Every
        /// SAVELOG_TIMER tick empties it, whether or not a path is set.
        /// </summary>
        public string str_savelog = "";
        /// <summary>
        /// File the log is appended to. It stays empty until a path is picked in
        /// saveLogToolStripMenuItem_Click, and while it is empty nothing is written.
        /// </summary>
        public string log_save_path = "";

        // The configuration pages, in the order that Read All and Write All take them. GTCFG is
        // last, so that a new password applies only once the other pages are written.
        private static readonly string[] configuration_keys = { "GTGAM", "GTCFG" };

        /// <summary>
        /// The four pages are made once in the constructor and swapped into panel_page through
        /// usercontrol; IsReadWriteEnabled compares against them by reference.
        /// </summary>
        private GTCFG cfg;
        private GTGAM gam;
        private GTRTO rto;
        private Upgrade upg;
        private UserControl page_shown;

        public mainForm()
        {
            InitializeComponent();
            // Set before the pages are made: their constructors write into CommandTextList and
            // the send box.
            Program.mainform = this;
            cfg = new GTCFG();
            gam = new GTGAM();
            rto = new GTRTO();
            upg = new Upgrade();
            // The port list is filled only here, from the ports present when the form is made.
            TSCB_PORT.Items.AddRange(SerialPort.GetPortNames());
            usercontrol = rto;
            // The GTRTO page is shown first, so the send box gets its AT text. This needs the
            // GTRTO constructor to have put that key in CommandTextList, or the indexer throws
            // KeyNotFoundException.
            TB_SEND_MAINFORM.Text = CommandTextList["GTRTO"];
        }

        /// <summary>The page shown in the main window.</summary>
        public UserControl usercontrol
        {
            get { return page_shown; }
            set
            {
                // Clearing first keeps exactly one page in panel_page. The page objects stay in
                // their fields, so a page taken out here keeps its state for the next time it is
                // shown.
                panel_page.Controls.Clear();
                value.Dock = DockStyle.Fill;
                panel_page.Controls.Add(value);
                page_shown = value;
            }
        }

        /// <summary>
        /// Read and Write fit the page shown: both on a configuration page, Write alone on the
        /// GTRTO command page, neither on the upgrade page. Nothing is offered while the port is
        /// closed.
        /// </summary>
        public void IsReadWriteEnabled()
        {
            // Example: on the GTRTO page with the port open, Read is off and Write is on. Both
            // batch buttons are on, since batches use configuration_keys rather than the page
            // shown.
            bool configuration_page = (usercontrol == cfg) || (usercontrol == gam);
            TSB_READ.Enabled = sp.IsOpen && configuration_page;
            TSB_WRITE.Enabled = sp.IsOpen && (configuration_page || usercontrol == rto);
            TSB_READALL.Enabled = TSB_WRITEALL.Enabled = sp.IsOpen;
        }

        #region new menu
        /// <summary>
        /// These delegate types let DataParse, CommandSend and CommandParse be passed to Invoke so
        /// they run on the UI thread.
        /// </summary>
        public delegate void ParseAction(string str);

        public delegate void delegateCommandSend(Object obj);

        public delegate void delegateCommandParse(Object obj);
        /// <summary>
        /// Acts, on the UI thread, on the reply state that DataParse or Timeout_Timer_Tick set on
        /// Executing_CMD. Each of the three blocks resets CurrentState to None first, so a state is
        /// handled once. After the OK block, a complex command in mid-step is still executing with
        /// state None, so the Error and PasswordError checks below pass it by.
        /// </summary>
        private void CommandParse(Object obj)
        {
            // Marshals to the UI thread when called from elsewhere, since it touches controls;
            // Invoke waits until the call has run.
            if (this.InvokeRequired)
            {
                delegateCommandParse d = new delegateCommandParse(CommandParse);
                this.Invoke(d, new object[] { obj });
            }
            else
            {
                if ((Executing_CMD != null) && (Executing_CMD.CurrentState == CommandState.OK))
                {
                    // The reply came in time, so the pending timeout is cancelled before anything
                    // else.
                    Timeout_Timer.Stop();
                    Executing_CMD.CurrentState = CommandState.None;

                    if (Executing_CMD.Type == CommandType.ComplexCommand)
                    {
                        // Each OK moves the step on by one and leaves Executing_CMD set, so the
                        // CommandSend that follows in DataParse sends the next step. The order is
                        // Wakeup, the four version reads, the command itself, then GotoSleep.
                        switch (Executing_CMD.Step)
                        {
                            case CommandStep.Wakeup:
                                Executing_CMD.Step = CommandStep.ReadSoftwareVersion;
                                break;

                            case CommandStep.ReadSoftwareVersion:
                                Executing_CMD.Step = CommandStep.ReadHardwareVersion;
                                // A version is filled only while it still reads "N/A", so a value
                                // learned in the first phase after opening is kept.
                                if (Program.software_version == "N/A")
                                {
                                    Program.software_version = GetSoftwareVersion(Executing_CMD.str_receive);  //If can't get sv when first phase, here will get.
                                }
                                break;

                            case CommandStep.ReadHardwareVersion:
                                Executing_CMD.Step = CommandStep.ReadProtocolVersion;

                                if (Program.hardware_version == "N/A")
                                {
                                    Program.hardware_version = GetHardwareVersion(Executing_CMD.str_receive);  //If can't get hv when first phase, here will get.
                                }

                                break;

                            case CommandStep.ReadProtocolVersion:
                                Executing_CMD.Step = CommandStep.ReadIMEI;
                                if (Program.protocol_version == "N/A")
                                {
                                    Program.protocol_version = GetProtocolVersion(Executing_CMD.str_receive);  //If can't get protocol version when first phase, here will get.
                                }
                                break;

                            case CommandStep.ReadIMEI:
                                Executing_CMD.Step = CommandStep.ExecutingCMD;
                                if (Program.imei == "N/A")
                                {
                                    Program.imei = GetIMEI(Executing_CMD.str_receive);         //If can't get imei when first phase, here will get.
                                }
                                break;

                            case CommandStep.ExecutingCMD:
                                Executing_CMD.Step = CommandStep.GotoSleep;
                                // These tests match the command's Text, such as "Read GTGAM" or
                                // "Write GTCFG", as built by the toolbar handlers.
                                if (Executing_CMD.Text.Contains("Read"))
                                {
                                    ParseCommandText(Executing_CMD.str_receive);
                                }
                                else if (Executing_CMD.Text.Contains("Write GTCFG"))              //If it is "Write GTCFG", should update the password from the GVManageTool.
                                {
                                    cfg.Update_password();
                                }

                                break;

                            // A successful sleep step ends the command. Only now is it reported,
                            // and clearing Executing_CMD lets CommandSend take the next queued
                            // command.
                            case CommandStep.GotoSleep:
                                Executing_CMD.State = CommandState.OK;
                                Executing_CMD.Result = "Success";
                                Add_Itemlog("Success");
                                UpdateCommandStatus(Executing_CMD.Text + " Success");
                                UpdateDevInfo(Program.protocol_version, Program.software_version, Program.imei);

                                // A per-command message box appears only outside a batch, and only
                                // when command_back allows it.
                                if (operate_all_configuration == 0 && command_back)
                                {
                                    new GVMessageBox("Succeed to " + Executing_CMD.Text, Program.DEVICE_NAME + " MessageBox", true).ShowDialog();
                                }
                                Executing_CMD = null;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A simple command is finished by one reply, so success is recorded at
                        // once.
                        Executing_CMD.State = CommandState.OK;
                        Executing_CMD.Result = "Success";
                        Add_Itemlog("Success");
                        UpdateCommandStatus(Executing_CMD.Text + " Success");

                        // In a read-all batch the reply only updates CommandTextList, leaving the
                        // send box on the page shown. A single read also puts the text in the send
                        // box.
                        if (Executing_CMD.Text.Contains("Read"))
                        {
                            if (operate_all_configuration == 0)
                            {
                                ParseCommandText(Executing_CMD.str_receive);
                            }
                            else if (operate_all_configuration == 1)
                            {
                                ParseCommandTextAll(Executing_CMD.str_receive);
                            }
                        }
                        else if (Executing_CMD.Text.Contains("Ask software version"))
                        {
                            // The four asks send the same AT text and get the same GTVER reply;
                            // each one takes its own field from it.
                            if (Program.software_version == "N/A")
                            {
                                Program.software_version = GetSoftwareVersion(Executing_CMD.str_receive);
                            }
                        }
                        else if (Executing_CMD.Text.Contains("Ask hardware version"))
                        {
                            if (Program.hardware_version == "N/A")
                            {
                                Program.hardware_version = GetHardwareVersion(Executing_CMD.str_receive);  //If can't get hv when first phase, here will get.
                            }
                        }
                        else if (Executing_CMD.Text.Contains("Ask protocol version"))
                        {
                            if (Program.protocol_version == "N/A")
                            {
                                Program.protocol_version = GetProtocolVersion(Executing_CMD.str_receive);  //If can't get protocol version when first phase, here will get.
                            }
                        }
                        else if (Executing_CMD.Text.Contains("Ask IMEI"))
                        {
                            if (Program.imei == "N/A")
                            {
                                Program.imei = GetIMEI(Executing_CMD.str_receive);         //If can't get imei when first phase, here will get.
                            }
                        }
                        else if (Executing_CMD.Text.Contains("Write GTCFG"))              //If it is "Write GTCFG", should update the password from the GVManageTool.
                        {
                            cfg.Update_password();
                        }

                        // The status bar is refreshed after every simple success, showing "N/A"
                        // for any value still unknown.
                        UpdateDevInfo(Program.protocol_version, Program.software_version, Program.imei);

                        // Device sleep closes a packet or a batch, so the summary message is shown
                        // on its reply.
                        if (Executing_CMD.Text.Contains("Device sleep"))
                        {
                            if (operate_all_configuration == 0)
                            {
                                if (command_back)
                                {
                                    // When the sleep's BelongTo names a multi-command packet, the
                                    // errors counted on the commands before it are reported and
                                    // the count is reset. For any other packet only the success
                                    // message appears, and the count is left as it is.
                                    if (Executing_CMD.BelongTo.Contains("GTGEO") || Executing_CMD.BelongTo.Contains("GTPEO")
                                        || Executing_CMD.BelongTo.Contains("GTCMD") || Executing_CMD.BelongTo.Contains("GTIOB")
                                        || Executing_CMD.BelongTo.Contains("GTFFC") || Executing_CMD.BelongTo.Contains("GTUDF"))  //these configuration command packet contain more than one command
                                    {
                                        if (Command_error_count > 0)
                                        {
                                            new GVMessageBox(Executing_CMD.BelongTo + ":" + Command_error_count + " comomands failed to execute", Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                                            Command_error_count = 0;
                                        }
                                        else
                                        {
                                            new GVMessageBox("Succeed to write " + Executing_CMD.BelongTo, Program.DEVICE_NAME + " MessageBox", true).ShowDialog();
                                        }
                                    }
                                    else
                                    {
                                        new GVMessageBox("Succeed to write " + Executing_CMD.BelongTo, Program.DEVICE_NAME + " MessageBox", true).ShowDialog();
                                    }
                                }
                            }
                            else if (operate_all_configuration == 1)
                            {
                                // The batch ends here, so the next command is handled as a single
                                // command again.
                                operate_all_configuration = 0;
                                if (command_back)
                                {
                                    new GVMessageBox("Finished to read all the configuration", Program.DEVICE_NAME + " MessageBox", true).ShowDialog();
                                }
                            }
                            else if (operate_all_configuration == 2)
                            {
                                operate_all_configuration = 0;
                                if (command_back)
                                {
                                    new GVMessageBox("Finished to write all the configuration", Program.DEVICE_NAME + " MessageBox", true).ShowDialog();
                                }
                            }
                        }

                        Executing_CMD = null;
                    }
                }

                // Reached on a failed reply or a timeout. For a complex command, a failure at any
                // step drops the rest of its steps, and the next queued command starts.
                if ((Executing_CMD != null) && (Executing_CMD.CurrentState == CommandState.Error))
                {
                    Timeout_Timer.Stop();
                    Executing_CMD.CurrentState = CommandState.None;

                    Executing_CMD.State = CommandState.Error;
                    Executing_CMD.Result = "Fail";
                    Add_Itemlog("Fail");
                    UpdateCommandStatus(Executing_CMD.Text + " Fail");

                    if (Executing_CMD.Type == CommandType.ComplexCommand)
                    {
                        if (operate_all_configuration == 0 && command_back)
                        {
                            new GVMessageBox("Failed to " + Executing_CMD.Text, Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                        }
                    }
                    else
                    {
                        // On this path the packet name is looked for in Text, while the success
                        // path looks in BelongTo.
                        if (Executing_CMD.Text.Contains("GTGEO") || Executing_CMD.Text.Contains("GTPEO")
                            || Executing_CMD.Text.Contains("GTFFC") || Executing_CMD.Text.Contains("GTCMD") 
                            || Executing_CMD.Text.Contains("GTIOB") || Executing_CMD.Text.Contains("GTUDF"))  //these configuration command packet contain more than one command
                        {
                            Command_error_count++;
                        }
                            
                        // If the sleep command itself fails, the summary is still shown and the
                        // count is reset, so errors do not leak into the next packet.
                        // The batch that the sleep closes ends, as it does when the sleep succeeds.
                        if (Executing_CMD.Text.Contains("Device sleep"))
                        {
                            operate_all_configuration = 0;
                        }
                        if (Executing_CMD.Text.Contains("Device sleep") && command_back)     //如果是Device sleep时返回错误就清除Command_error_count
                        {
                            new GVMessageBox(Executing_CMD.BelongTo + ":" + Command_error_count + " comomands failed to execute", Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                            Command_error_count = 0;
                        }
                    }
                    Executing_CMD = null;
                }

                // A wrong password stops everything: the queue is emptied and batch mode cleared,
                // so no queued command is sent after it.
                if ((Executing_CMD != null) && (Executing_CMD.CurrentState == CommandState.PasswordError))
                {
                    Timeout_Timer.Stop();
                    Executing_CMD.CurrentState = CommandState.None;

                    Executing_CMD.State = CommandState.Error;
                    Executing_CMD.Result = "Fail";
                    Add_Itemlog("Fail");
                    UpdateCommandStatus(Executing_CMD.Text + " Fail");

                    new GVMessageBox("Password is error", Program.DEVICE_NAME + " MessageBox", false).ShowDialog();

                    Executing_CMD = null;
                    Queue_ATCs.Clear();
                    operate_all_configuration = 0;
                }
            }
        }

        //存log
        private void SAVELOG_TIMER_Tick(object sender, EventArgs e)
        {
            // Every tick writes the gathered text and then empties the buffer, so text gathered
            // while no path is set is dropped.
            savelog_alltime(str_savelog);
            str_savelog = "";
        }
        private void savelog_alltime(string str)
        {
            if (!string.IsNullOrEmpty(Program.mainform.log_save_path))
            {
                // File.AppendText creates the file when it does not exist and adds to its end
                // otherwise. Closing after each write leaves the file free between ticks.
                StreamWriter sw = File.AppendText(Program.mainform.log_save_path);
                sw.Write(str);
                sw.Flush();
                sw.Close();
            }
        }
        #endregion

        private void linkLabel9_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The upgrade page offers neither Read nor Write, so the buttons are recomputed after
            // the switch.
            usercontrol = upg;
            IsReadWriteEnabled();
        }

        private delegate void delegateNotifyUpgrade(int cmd);
        /// <summary>
        /// Called with 1 when an upgrade starts and 0 when it ends; any other value does nothing.
        /// It marshals itself to the UI thread when called from another thread.
        /// </summary>
        public void Upgrade_Action(int cmd)
        {
            if (this.InvokeRequired)
            {
                delegateNotifyUpgrade d = new delegateNotifyUpgrade(Upgrade_Action);
                this.Invoke(d, new object[] { cmd });
            }
            else
            {
                if (cmd == 1) //如果开始升级
                {
                    // Detaching the handler keeps port traffic during the upgrade away from
                    // DataParse and the command queue. Disabling the menus and toolbar stops new
                    // commands from being queued.
                    sp.DataReceived -= new SerialDataReceivedEventHandler(sp_DataReceived);
                    this.xPanderPanelList1.Enabled = false;
                    menuStrip1.Enabled = false;
                    toolStrip1.Enabled = false;
                }
                else if (cmd == 0)
                {
                    // The port's rate is put back to the configured one and the handler attached
                    // again, so command traffic resumes as it does after opening.
                    sp.BaudRate = Program.baudrate;
                    sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
                    this.xPanderPanelList1.Enabled = true;
                    menuStrip1.Enabled = true;
                    toolStrip1.Enabled = true;
                }
            }
        }
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each page switch also loads that page's AT text from CommandTextList into the send
            // box.
            this.usercontrol = this.gam;
            IsReadWriteEnabled();
            TB_SEND_MAINFORM.Text = CommandTextList["GTGAM"];
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.usercontrol = this.rto;
            IsReadWriteEnabled();
            TB_SEND_MAINFORM.Text = CommandTextList["GTRTO"];
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.usercontrol = this.cfg;
            IsReadWriteEnabled();
            TB_SEND_MAINFORM.Text = CommandTextList["GTCFG"];
        }

        #region serial link
        /// <summary>
        /// Toggles the port. Closing drops the queue and the command in flight, so no later reply
        /// or timeout acts on them. Opening queues the four asks of the first phase.
        /// </summary>
        private void TSB_OPEN_Click(object sender, EventArgs e)
        {
            if (sp.IsOpen)
            {
                sp.Close();
                Timeout_Timer.Stop();
                Queue_ATCs.Clear();
                Executing_CMD = null;
                TSB_OPEN.Text = "Open";
            }
            else
            {
                // Port and rate are set before Open. If Open throws, the message is shown and the
                // buttons are left as they were.
                sp.PortName = TSCB_PORT.Text;
                sp.BaudRate = Program.baudrate;
                try
                {
                    sp.Open();
                }
                catch (Exception ex)
                {
                    new GVMessageBox(ex.Message, Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                    return;
                }
                RaiseDataReceivedOnMono();
                TSB_OPEN.Text = "Close";

                // The first phase: the device's versions and IMEI.
                foreach (string ask in new string[] { "Ask software version", "Ask hardware version", "Ask protocol version", "Ask IMEI" })
                {
                    // The AT text is given as a delegate. Here it formats ATCommand.ASK_VERSION
                    // with the current password, and all four asks use that same text.
                    Queue_ATCs.Enqueue(new ATCommand(ask, "", CommandType.SimpleCommand, () => string.Format(ATCommand.ASK_VERSION, Program.password)));
                }
                // With no arguments this only starts sending, since the asks are already queued.
                QueueCommands();
            }
            // Called after both closing and a successful open, so the buttons follow sp.IsOpen.
            IsReadWriteEnabled();
        }

        // Mono declares SerialPort.DataReceived but never raises it. There, while the port is
        // open, a background loop raises it through SerialPort's own OnDataReceived whenever
        // bytes wait, so that detaching and attaching sp_DataReceived works as on .NET.
        private void RaiseDataReceivedOnMono()
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            // The protected OnDataReceived(SerialDataReceivedEventArgs) is looked up once, before
            // the loop, and then invoked with a null argument.
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic,
                null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
            new Thread(() =>
            {
                // The loop ends by itself once the port is closed, polling every 20 ms until then.
                while (sp.IsOpen)
                {
                    try
                    {
                        if (sp.BytesToRead > 0)
                        {
                            raise.Invoke(sp, new object[] { null });
                        }
                    }
                    catch (Exception)
                    {
                        // The port was closed while it was read.
                    }
                    Thread.Sleep(20);
                }
            }) { IsBackground = true }.Start();
        }

        private void TSB_READ_Click(object sender, EventArgs e)
        {
            // The shown page's Name serves as the key for the read text and as BelongTo, and it
            // forms the command text, such as "Read GTGAM".
            string key = usercontrol.Name;
            QueueCommands(new ATCommand("Read " + key, key, CommandType.ComplexCommand, () => rto.GetReadText(key)));
        }

        private void TSB_WRITE_Click(object sender, EventArgs e)
        {
            string key = usercontrol.Name;
            // The send box is read now, at the click, so later edits to it do not change what this
            // command writes.
            string text = TB_SEND_MAINFORM.Text;
            QueueCommands(new ATCommand("Write " + key, key, CommandType.ComplexCommand, () => text));
        }

        private void TSB_READALL_Click(object sender, EventArgs e)
        {
            // Read all runs in mode 1: each configuration page is read in turn, and
            // ParseCommandTextAll stores each reply.
            QueueAll(1, "Read", key => () => rto.GetReadText(key));
        }

        private void TSB_WRITEALL_Click(object sender, EventArgs e)
        {
            QueueAll(2, "Write", key =>
            {
                // Each page's text is taken from CommandTextList when the batch is queued.
                string text = CommandTextList[key];
                return () => text;
            });
        }

        // A batch: verb + key for every configuration page, as simple commands, then "Device sleep".
        private void QueueAll(int operate, string verb, Func<string, Func<string>> at_text)
        {
            // Set before any command goes out, since CommandParse reads the mode on every reply in
            // the batch.
            operate_all_configuration = operate;
            foreach (string key in configuration_keys)
            {
                Queue_ATCs.Enqueue(new ATCommand(verb + " " + key, key, CommandType.SimpleCommand, at_text(key)));
            }
            // The closing sleep is passed to QueueCommands, so it lands after the page commands
            // and sending starts if nothing is executing. Example: for a read, the queue gets
            // "Read GTGAM", "Read GTCFG", then "Device sleep", and the sleep's reply, success or
            // failure, resets the mode to 0.
            QueueCommands(new ATCommand("Device sleep", "", CommandType.SimpleCommand, () => string.Format(ATCommand.SLEEP, Program.password)));
        }

        private void saveLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Log files (*.log)|*.log|All files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                log_save_path = dialog.FileName;
            }
        }

        /// <summary>
        /// Appends the commands and starts sending only when nothing is executing. Otherwise they
        /// wait until DataParse or the timeout calls CommandSend once the current command is
        /// settled.
        /// </summary>
        private void QueueCommands(params ATCommand[] commands)
        {
            foreach (ATCommand command in commands)
            {
                Queue_ATCs.Enqueue(command);
            }
            if (Executing_CMD == null)
            {
                CommandSend(null);
            }
        }

        // Sends what is due: when no command is executing, the next queued one; else the current
        // step of the complex command executing, which CommandParse has just moved on.
        private void CommandSend(Object obj)
        {
            if (this.InvokeRequired)
            {
                delegateCommandSend d = new delegateCommandSend(CommandSend);
                this.Invoke(d, new object[] { obj });
            }
            else
            {
                if (Executing_CMD == null)
                {
                    if (Queue_ATCs.Count == 0)
                    {
                        return;
                    }
                    Executing_CMD = Queue_ATCs.Dequeue();
                    Add_Itemlog(Executing_CMD.Text);
                }
                // The reply buffer is emptied before writing, so DataParse collects only this
                // send's reply.
                string str = Executing_CMD.GetATText();
                Executing_CMD.str_receive = "";
                str_savelog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Send: " + str + "\r\n";
                sp.Write(str);
                // CommandParse and the timeout tick stop the timer before each send, so it always
                // runs from this send.
                Timeout_Timer.Start();
            }
        }

        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs off the UI thread: the port's event thread on .NET, or the polling thread on
            // Mono. ReadExisting takes whatever bytes have arrived, which may be only part of a
            // reply, and Invoke hands them to DataParse on the UI thread.
            string str = sp.ReadExisting();
            this.Invoke(new ParseAction(DataParse), new object[] { str });
        }

        // Adds what arrived to the reply of the command executing. Once the reply is whole (it
        // ends in '$') it sets the command's state, and CommandParse acts on it.
        private void DataParse(string str)
        {
            str_savelog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Receive: " + str + "\r\n";
            // Text that arrives while no command is waiting is logged but otherwise ignored.
            if (Executing_CMD == null)
            {
                return;
            }
            Executing_CMD.str_receive += str;
            // A reply may arrive in several chunks, and it is judged only once the gathered text,
            // less trailing whitespace, ends in '$'. Example: "+RESP:GTVER,A" followed by
            // ",B,C,D,FFFF$\r\n" is judged after the second chunk.
            if (Executing_CMD.str_receive.TrimEnd().EndsWith("$"))
            {
                // ReplyState judges the whole reply, and CommandParse acts on the state it gives.
                // Then CommandSend sends the next step or the next queued command.
                Executing_CMD.CurrentState = ATCommand.ReplyState(Executing_CMD.str_receive);
                CommandParse(null);
                CommandSend(null);
            }
        }

        // A command with no reply in time fails.
        private void Timeout_Timer_Tick(object sender, EventArgs e)
        {
            Timeout_Timer.Stop();
            if (Executing_CMD != null)
            {
                // A timeout counts as a failed reply, so CommandParse records the failure and the
                // queue moves on.
                Executing_CMD.CurrentState = CommandState.Error;
                CommandParse(null);
                CommandSend(null);
            }
        }

        // The asks' reply: +RESP:GTVER,{software},{hardware},{protocol},{imei},FFFF$
        private string GetSoftwareVersion(string str)
        {
            return GetVersionField(str, 1);
        }

        private string GetHardwareVersion(string str)
        {
            return GetVersionField(str, 2);
        }

        private string GetProtocolVersion(string str)
        {
            return GetVersionField(str, 3);
        }

        private string GetIMEI(string str)
        {
            return GetVersionField(str, 4);
        }

        private string GetVersionField(string str, int index)
        {
            string[] fields = str.Trim().Split(',');
            // Example: "+RESP:GTVER,A,B,C,D,FFFF$" splits into six fields, so index 4 passes 6 > 5
            // and gives "D". The length test needs a field after the one taken, so the trailing
            // "FFFF$" is never returned, and any other reply gives "N/A".
            return (fields[0] == "+RESP:GTVER" && fields.Length > index + 1) ? fields[index] : "N/A";
        }

        /// <summary>A read reply, +RESP:{key},{fields},FFFF$, into that page's AT text and the send box.</summary>
        private void ParseCommandText(string str)
        {
            TB_SEND_MAINFORM.Text = ParseCommandTextAll(str);
        }

        /// <summary>A read reply into that page's AT text, AT+{key}={password},{fields},FFFF$, in CommandTextList.</summary>
        private string ParseCommandTextAll(string str)
        {
            string reply = str.Trim();
            int comma = reply.IndexOf(',');
            // The key is the text between "+RESP:" and the first comma, and everything from that
            // comma on is kept. Example: "+RESP:GTGAM,1,2,FFFF$" becomes "AT+GTGAM=" + password +
            // ",1,2,FFFF$" under the key "GTGAM".
            string key = reply.Substring("+RESP:".Length, comma - "+RESP:".Length);
            // Because the text is stored under the reply's key, a later Write All or page switch
            // uses the values just read.
            CommandTextList[key] = "AT+" + key + "=" + Program.password + reply.Substring(comma);
            return CommandTextList[key];
        }

        private void Add_Itemlog(string str)
        {
            LB_LOG.Items.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + str);
            // Setting TopIndex to the last item keeps the newest entry in view.
            LB_LOG.TopIndex = LB_LOG.Items.Count - 1;
        }

        private void UpdateCommandStatus(string str)
        {
            TSSL_STATUS.Text = str;
        }

        private void UpdateDevInfo(string protocol, string software, string imei)
        {
            TSSL_DEVINFO.Text = string.Format("Protocol version: {0}   Software version: {1}   IMEI: {2}", protocol, software, imei);
        }
        #endregion

    }
}
