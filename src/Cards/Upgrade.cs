using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BSE.Windows.Forms;

namespace DorleRel.Cards
{
    /// <summary>
    /// Sends a firmware file to the device with AT+GTUPD. The command handler is detached for the
    /// upgrade, so the page reads the device's answer itself.
    /// </summary>
    public class Upgrade : UserControl
    {
        private System.Windows.Forms.Panel panel1;
        private Label label2;
        private Label label1;
        private CollapsableGroup collapsableGroup1;
        private Label label3;
        private TextBox TB_FILE_UPGRADE;
        private Button BTN_BROWSE_UPGRADE;
        private Button BTN_START_UPGRADE;
        private ProgressBar PB_UPGRADE;
        private Label LB_RESULT_UPGRADE;

        public Upgrade()
        {
            InitializeComponent();
        }

        private void BTN_BROWSE_UPGRADE_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                TB_FILE_UPGRADE.Text = dialog.FileName;
            }
        }

        private void BTN_START_UPGRADE_Click(object sender, EventArgs e)
        {
            if (TB_FILE_UPGRADE.Text == "")
            {
                new GVMessageBox("Please choose a firmware file", Program.DEVICE_NAME + " MessageBox", false).ShowDialog();
                return;
            }
            string path = TB_FILE_UPGRADE.Text;
            LB_RESULT_UPGRADE.Text = "Upgrading...";
            Program.mainform.Upgrade_Action(1);
            new Thread(() => SendFirmware(path)) { IsBackground = true }.Start();
        }

        // Runs on its own thread, so that the window shows the progress.
        private void SendFirmware(string path)
        {
            string result;
            bool success = false;
            try
            {
                byte[] firmware = File.ReadAllBytes(path);
                System.IO.Ports.SerialPort sp = Program.mainform.sp;
                sp.DiscardInBuffer();
                sp.Write(string.Format(ATCommand.UPGRADE, Program.password, firmware.Length));
                for (int sent = 0; sent < firmware.Length; sent += 1024)
                {
                    sp.Write(firmware, sent, Math.Min(1024, firmware.Length - sent));
                    int percent = (int)(100L * Math.Min(sent + 1024, firmware.Length) / firmware.Length);
                    this.Invoke(new Action(() => PB_UPGRADE.Value = percent));
                }

                // The device answers +ACK:GTUPD,{bytes received},FFFF$ once it has the whole file.
                string reply = "";
                DateTime deadline = DateTime.Now.AddSeconds(10);
                while (!reply.EndsWith("$") && DateTime.Now < deadline)
                {
                    reply += sp.ReadExisting();
                    Thread.Sleep(20);
                }
                success = reply.Trim() == "+ACK:GTUPD," + firmware.Length + ",FFFF$";
                result = success ? "Succeed to upgrade: " + firmware.Length + " bytes sent"
                                 : "Failed to upgrade: " + (reply == "" ? "no answer" : reply.Trim());
            }
            catch (Exception ex)
            {
                result = "Failed to upgrade: " + ex.Message;
            }
            Program.mainform.Upgrade_Action(0);
            this.Invoke(new Action(() =>
            {
                LB_RESULT_UPGRADE.Text = result;
                LB_RESULT_UPGRADE.ForeColor = success ? System.Drawing.Color.DarkGreen : System.Drawing.Color.DarkRed;
            }));
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.collapsableGroup1 = new CollapsableGroup();
            this.label3 = new Label();
            this.TB_FILE_UPGRADE = new TextBox();
            this.BTN_BROWSE_UPGRADE = new Button();
            this.BTN_START_UPGRADE = new Button();
            this.PB_UPGRADE = new ProgressBar();
            this.LB_RESULT_UPGRADE = new Label();
            this.panel1.SuspendLayout();
            this.collapsableGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(785, 50);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(98, 20);
            this.label2.Name = "label2";
            this.label2.Text = "sends a firmware file to the terminal.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(18, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Upgrade";
            // 
            // collapsableGroup1
            // 
            this.collapsableGroup1.Caption = "Firmware";
            this.collapsableGroup1.CaptionBarBackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.collapsableGroup1.Controls.Add(this.label3);
            this.collapsableGroup1.Controls.Add(this.TB_FILE_UPGRADE);
            this.collapsableGroup1.Controls.Add(this.BTN_BROWSE_UPGRADE);
            this.collapsableGroup1.Controls.Add(this.BTN_START_UPGRADE);
            this.collapsableGroup1.Controls.Add(this.PB_UPGRADE);
            this.collapsableGroup1.Controls.Add(this.LB_RESULT_UPGRADE);
            this.collapsableGroup1.Dock = DockStyle.Top;
            this.collapsableGroup1.Name = "collapsableGroup1";
            this.collapsableGroup1.Size = new System.Drawing.Size(785, 160);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 41);
            this.label3.Name = "label3";
            this.label3.Text = "Firmware File:";
            // 
            // TB_FILE_UPGRADE
            // 
            this.TB_FILE_UPGRADE.Location = new System.Drawing.Point(162, 37);
            this.TB_FILE_UPGRADE.Name = "TB_FILE_UPGRADE";
            this.TB_FILE_UPGRADE.Size = new System.Drawing.Size(480, 22);
            // 
            // BTN_BROWSE_UPGRADE
            // 
            this.BTN_BROWSE_UPGRADE.Location = new System.Drawing.Point(652, 36);
            this.BTN_BROWSE_UPGRADE.Name = "BTN_BROWSE_UPGRADE";
            this.BTN_BROWSE_UPGRADE.Size = new System.Drawing.Size(100, 24);
            this.BTN_BROWSE_UPGRADE.Text = "Browse...";
            this.BTN_BROWSE_UPGRADE.Click += new System.EventHandler(this.BTN_BROWSE_UPGRADE_Click);
            // 
            // BTN_START_UPGRADE
            // 
            this.BTN_START_UPGRADE.Location = new System.Drawing.Point(162, 72);
            this.BTN_START_UPGRADE.Name = "BTN_START_UPGRADE";
            this.BTN_START_UPGRADE.Size = new System.Drawing.Size(100, 24);
            this.BTN_START_UPGRADE.Text = "Start";
            this.BTN_START_UPGRADE.Click += new System.EventHandler(this.BTN_START_UPGRADE_Click);
            // 
            // PB_UPGRADE
            // 
            this.PB_UPGRADE.Location = new System.Drawing.Point(272, 72);
            this.PB_UPGRADE.Name = "PB_UPGRADE";
            this.PB_UPGRADE.Size = new System.Drawing.Size(480, 24);
            // 
            // LB_RESULT_UPGRADE
            // 
            this.LB_RESULT_UPGRADE.AutoSize = true;
            this.LB_RESULT_UPGRADE.Location = new System.Drawing.Point(162, 112);
            this.LB_RESULT_UPGRADE.Name = "LB_RESULT_UPGRADE";
            // 
            // Upgrade
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.collapsableGroup1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Name = "Upgrade";
            this.Size = new System.Drawing.Size(785, 758);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.collapsableGroup1.ResumeLayout(false);
            this.collapsableGroup1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
