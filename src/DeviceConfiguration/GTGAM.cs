using System;
using System.Windows.Forms;

using BSE.Windows.Forms;

namespace DorleRel.DeviceConfiguration
{
    /// <summary>
    /// Builds the AT+GTGAM command from its Mode choice and pushes it to the
    /// main window's send box.
    /// </summary>
    public class GTGAM : UserControl
    {
        private System.Windows.Forms.Panel panel1;
        private Label label2;
        private Label label1;
        private CollapsableGroup collapsableGroup1;
        private Label label3;
        private ComboBox CB_MODE_GTGAM;

        public GTGAM()
        {
            InitializeComponent();

            CB_MODE_GTGAM.SelectedIndexChanged += CommandTextChanged;
            CB_MODE_GTGAM.SelectedIndex = 0;

            Program.mainform.CommandTextList["GTGAM"] = GetCommandText();
        }

        private void CommandTextChanged(object sender, EventArgs e)
        {
            Program.mainform.CommandTextList["GTGAM"] = GetCommandText();
            Program.mainform.TB_SEND_MAINFORM.Text = Program.mainform.CommandTextList["GTGAM"];
        }

        private string GetCommandText()
        {
            return string.Format("AT+GTGAM={0},{1},FFFF$", Program.password, CB_MODE_GTGAM.SelectedIndex);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.collapsableGroup1 = new CollapsableGroup();
            this.CB_MODE_GTGAM = new ComboBox();
            this.label3 = new Label();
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
            this.label2.Text = "is used to configure the GAM function of the terminal.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(18, 20);
            this.label1.Name = "label1";
            this.label1.Text = "AT+GTGAM";
            // 
            // collapsableGroup1
            // 
            this.collapsableGroup1.Caption = "Main Settings";
            this.collapsableGroup1.CaptionBarBackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.collapsableGroup1.Controls.Add(this.CB_MODE_GTGAM);
            this.collapsableGroup1.Controls.Add(this.label3);
            this.collapsableGroup1.Dock = DockStyle.Top;
            this.collapsableGroup1.Name = "collapsableGroup1";
            this.collapsableGroup1.Size = new System.Drawing.Size(785, 78);
            // 
            // CB_MODE_GTGAM
            // 
            this.CB_MODE_GTGAM.Location = new System.Drawing.Point(162, 37);
            this.CB_MODE_GTGAM.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_MODE_GTGAM.Items.AddRange(new object[] {
            "0: Disable",
            "1: Enable"});
            this.CB_MODE_GTGAM.Name = "CB_MODE_GTGAM";
            this.CB_MODE_GTGAM.Size = new System.Drawing.Size(200, 22);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 41);
            this.label3.Name = "label3";
            this.label3.Text = "Mode:";
            // 
            // GTGAM
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.collapsableGroup1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Name = "GTGAM";
            this.Size = new System.Drawing.Size(785, 758);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.collapsableGroup1.ResumeLayout(false);
            this.collapsableGroup1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
