using System;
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
        #region new menu
        public delegate void ParseAction(string str);

        public delegate void delegateCommandSend(Object obj);

        public delegate void delegateCommandParse(Object obj);
        private void CommandParse(Object obj)
        {
            if (this.InvokeRequired)
            {
                delegateCommandParse d = new delegateCommandParse(CommandParse);
                this.Invoke(d, new object[] { obj });
            }
            else
            {
                // Runs once per reply event. A command's CurrentState is reset to None before its
                // result is acted on, so a repeated event for the same state does nothing.
                if ((Executing_CMD != null) && (Executing_CMD.CurrentState == CommandState.OK))
                {
                    // The timeout timer is stopped first so it cannot fire for a command whose
                    // reply has already been handled.
                    Timeout_Timer.Stop();
                    Executing_CMD.CurrentState = CommandState.None;

                    // A complex command is a fixed chain: wakeup, software version, hardware
                    // version, protocol version, IMEI, the command itself, then sleep. Each OK
                    // reply only moves Step forward one place. Executing_CMD stays set until
                    // GotoSleep succeeds, so the whole chain is held by one queue entry.
                    if (Executing_CMD.Type == CommandType.ComplexCommand)
                    {
                        switch (Executing_CMD.Step)
                        {
                            case CommandStep.Wakeup:
                                Executing_CMD.Step = CommandStep.ReadSoftwareVersion;
                                break;

                            case CommandStep.ReadSoftwareVersion:
                                Executing_CMD.Step = CommandStep.ReadHardwareVersion;
                                // Each version or IMEI value is read only while it is still "N/A".
                                // A value already known from an earlier exchange is never
                                // overwritten here.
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
                                // The action is chosen by text matching on Executing_CMD.Text.
                                // Renaming a command so that "Read" or "Write GTCFG" no longer
                                // appears in it silently stops its reply from being parsed or the
                                // password from being updated.
                                if (Executing_CMD.Text.Contains("Read"))
                                {
                                    ParseCommandText(Executing_CMD.str_receive);
                                }
                                else if (Executing_CMD.Text.Contains("Write GTCFG"))              //If it is "Write GTCFG", should update the password from the GVManageTool.
                                {
                                    cfg.Update_password();
                                }

                                break;

                            case CommandStep.GotoSleep:
                                Executing_CMD.State = CommandState.OK;
                                Executing_CMD.Result = "Success";
                                Add_Itemlog("Success");
                                UpdateCommandStatus(Executing_CMD.Text + " Success");
                                UpdateDevInfo(Program.protocol_version, Program.software_version, Program.imei);

                                string str_cmd = Executing_CMD.Text;
                                // In batch mode (operate_all_configuration not 0) the per-command
                                // success box is suppressed, so a batch does not raise one dialog
                                // per command.
                                if (operate_all_configuration == 0 && command_back)
                                {
                                    new GVMessageBox("Succeed to " + str_cmd, Program.DEVICE_NAME + " MessageBox", true).ShowDialog();
                                }
                                // Clearing Executing_CMD marks the link as free for the next
                                // queued command.
                                Executing_CMD = null;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        Executing_CMD.State = CommandState.OK;
                        Executing_CMD.Result = "Success";
                        Add_Itemlog("Success");
                        UpdateCommandStatus(Executing_CMD.Text + " Success");

                        // A simple read is parsed one way for a single command (mode 0) and
                        // another way for read-all (mode 1). In write-all (mode 2) the reply is
                        // not parsed.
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

                        UpdateDevInfo(Program.protocol_version, Program.software_version, Program.imei);

                        // "Device sleep" is the last command of a packet or batch, so the summary
                        // message for the whole group is shown here rather than for each command.
                        if (Executing_CMD.Text.Contains("Device sleep"))
                        {
                            if (operate_all_configuration == 0)
                            {
                                if (command_back)
                                {
                                    // These packets are made of several commands, so
                                    // Command_error_count has been collecting failures from the
                                    // earlier commands in the packet. Other packets report plain
                                    // success.
                                    if (Executing_CMD.BelongTo.Contains("GTGEO") || Executing_CMD.BelongTo.Contains("GTPEO")
                                        || Executing_CMD.BelongTo.Contains("GTCMD") || Executing_CMD.BelongTo.Contains("GTIOB")
                                        || Executing_CMD.BelongTo.Contains("GTFFC") || Executing_CMD.BelongTo.Contains("GTUDF"))  //these configuration command packet contain more than one command
                                    {
                                        if (Command_error_count > 0)
                                        {
                                            new GVMessageBox(Executing_CMD.BelongTo + ":" + Command_error_count + " comomands failed to execute", Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                                            // The count is reset only when the summary is shown.
                                            // If command_back is false the count carries over to
                                            // the next packet.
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
                                // The batch mode is reset when its final sleep command succeeds,
                                // so later single commands are again parsed and reported one by
                                // one.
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

                // This check runs after the OK branch. The OK branch may have set Executing_CMD to
                // null, so the null test must come first.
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
                        // A failed complex command ends its whole chain at once. The remaining
                        // steps, including sleep, are not sent.
                        if (operate_all_configuration == 0 && command_back)
                        {
                            new GVMessageBox("Failed to " + Executing_CMD.Text, Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                        }
                    }
                    else
                    {
                        // A failure inside a multi-command packet is only counted here and is
                        // reported in the packet's sleep summary.
                        if (Executing_CMD.Text.Contains("GTGEO") || Executing_CMD.Text.Contains("GTPEO")
                            || Executing_CMD.Text.Contains("GTFFC") || Executing_CMD.Text.Contains("GTCMD") 
                            || Executing_CMD.Text.Contains("GTIOB") || Executing_CMD.Text.Contains("GTUDF"))  //these configuration command packet contain more than one command
                        {
                            Command_error_count++;
                        }
                            
                        // If the sleep command itself fails, the summary is still shown and the
                        // count is reset, so errors do not leak into the next packet.
                        if (Executing_CMD.Text.Contains("Device sleep") && command_back)     //如果是Device sleep时返回错误就清除Command_error_count
                        {
                            new GVMessageBox(Executing_CMD.BelongTo + ":" + Command_error_count + " comomands failed to execute", Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                            Command_error_count = 0;
                        }
                    }
                    Executing_CMD = null;
                }

                if ((Executing_CMD != null) && (Executing_CMD.CurrentState == CommandState.PasswordError))
                {
                    Timeout_Timer.Stop();
                    Executing_CMD.CurrentState = CommandState.None;

                    Executing_CMD.State = CommandState.Error;
                    Executing_CMD.Result = "Fail";
                    Add_Itemlog("Fail");
                    UpdateCommandStatus(Executing_CMD.Text + " Fail");

                    // A password error clears the whole pending queue, because every later command
                    // would be rejected for the same reason.
                    new GVMessageBox("Password is error", Program.DEVICE_NAME + " MessageBox", false).ShowDialog();

                    Executing_CMD = null;
                    Queue_ATCs.Clear();
                }
            }
        }

        //存log
        private void SAVELOG_TIMER_Tick(object sender, EventArgs e)
        {
            // Logging is batched: traffic collects in str_savelog and is appended to the file on
            // each timer tick, then the buffer is emptied.
            savelog_alltime(str_savelog);
            str_savelog = "";
        }
        private void savelog_alltime(string str)
        {
            // If no log path is set, nothing is written, but the caller still clears the buffer,
            // so that text is lost.
            if (!string.IsNullOrEmpty(Program.mainform.log_save_path))
            {
                // The file is opened in append mode and closed on every tick, so the file is not
                // held open between ticks.
                StreamWriter sw = File.AppendText(Program.mainform.log_save_path);
                sw.Write(str);
                sw.Flush();
                sw.Close();
            }
        }
        #endregion

        private void linkLabel9_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            usercontrol = upg;
            IsReadWriteEnabled();
        }

        private delegate void delegateNotifyUpgrade(int cmd);
        public void Upgrade_Action(int cmd)
        {
            if (this.InvokeRequired)
            {
                delegateNotifyUpgrade d = new delegateNotifyUpgrade(Upgrade_Action);
                this.Invoke(d, new object[] { cmd });
            }
            else
            {
                // 1 means the upgrade is starting. The normal reply handler is detached so upgrade
                // traffic on the port is not read as command replies, and the menus and panels are
                // disabled so no command can be queued during the upgrade.
                if (cmd == 1) //如果开始升级
                {
                    sp.DataReceived -= new SerialDataReceivedEventHandler(sp_DataReceived);
                    this.xPanderPanelList1.Enabled = false;
                    menuStrip1.Enabled = false;
                    toolStrip1.Enabled = false;
                }
                else if (cmd == 0)
                {
                    // The baud rate is set back to the configured value before the handler is
                    // attached again, so the first bytes after the upgrade are read at the normal
                    // speed.
                    sp.BaudRate = Program.baudrate;
                    // The handler must be attached exactly once per detach. Calling with 0 twice
                    // would attach it twice and handle every reply twice.
                    sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
                    this.xPanderPanelList1.Enabled = true;
                    menuStrip1.Enabled = true;
                    toolStrip1.Enabled = true;
                }
            }
        }
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.usercontrol = this.gam;
            IsReadWriteEnabled();
            // The send box is filled with the stored GTGAM command text. The key must exist in
            // CommandTextList, or the dictionary lookup throws.
            TB_SEND_MAINFORM.Text = CommandTextList["GTGAM"];
        }

    }
}
