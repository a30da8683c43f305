/*
 * Builds the AT+GTRTO command string from a set of WinForms controls and keeps it current on the
 * main form. Every control change goes to one shared handler, CommandTextChanged. The handler
 * first adjusts which panels show for the chosen sub-command or mask choice and updates the mask
 * text in str_mask. It then rebuilds the command through GetCommandText and writes it to both the
 * main form's command list and its send box. The third field comes from one of three sources: a
 * 64-bit mask built from the checked list, the name picked in the AT command list, or, for
 * sub-command 0x15, the configuration string box. GetReadText builds a fixed READ command for
 * other pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BSE.Windows.Forms;

namespace DorleRel.OtherSettings
{
    public class GTRTO : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private Label label2;
        private Label label1;
        private CollapsableGroup collapsableGroup1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel6;
        private GroupBox groupBox1;
        private CheckBox CHECK_CONFIALL_GTRTO;
        private Label label4;
        private System.Windows.Forms.Panel panel5;
        private Label label5;
        private ComboBox CB_MASKCHOICE_GTRTO;
        private System.Windows.Forms.Panel panel4;
        public ComboBox CB_SUBCOMMAND_GTRTO;
        private Label label3;
        private System.Windows.Forms.Panel panel7;
        private Label label6;
        private ComboBox CB_ATCOMMAND_GTRTO;
        private CollapsableGroup collapsableGroup2;
        private ComboBox CB_OTPUTDIRECTION_GTRTO;
        private Label label7;
        private CheckedListBox CHECKLB_CONFIGURATION_GTRTO;
        private CollapsableGroup collapsableGroup3;
        private Label label8;
        private TextBox TB_CONFSTR_GTRTO;

        public GTRTO()
        {
            InitializeComponent();

            // All of these events share one handler, which branches on the sender to decide what
            // to update.
            CB_ATCOMMAND_GTRTO.SelectedIndexChanged += CommandTextChanged;
            CB_MASKCHOICE_GTRTO.SelectedIndexChanged += CommandTextChanged;
            CB_OTPUTDIRECTION_GTRTO.SelectedIndexChanged += CommandTextChanged;
            CB_SUBCOMMAND_GTRTO.SelectedIndexChanged += CommandTextChanged;

            CHECKLB_CONFIGURATION_GTRTO.ItemCheck += CommandTextChanged;
            CHECK_CONFIALL_GTRTO.CheckedChanged += CommandTextChanged;

            TB_CONFSTR_GTRTO.TextChanged += CommandTextChanged;

            // Setting SelectedIndex here already fires CommandTextChanged, which writes to
            // Program.mainform, so the main form must exist before this control is built.
            CB_OTPUTDIRECTION_GTRTO.SelectedIndex = 0;

            Program.mainform.CommandTextList["GTRTO"] = 
                GetCommandText();

            // This height is overwritten. Mask choice index 0 sets it to 500, then sub-command
            // index 0 sets it back to 200, leaving panel5 disabled and panels 6 and 7 hidden.
            collapsableGroup1.Height = 200;
            CB_MASKCHOICE_GTRTO.SelectedIndex = 0;
            // The sub-command is set last so that its handler branch settles the final visibility
            // of the panels.
            CB_SUBCOMMAND_GTRTO.SelectedIndex = 0;

        }

        /// <summary>
        /// str_mask is the command's third field. str_temp_mask keeps READ's mask while another
        /// sub-command is chosen: READ with "GAM", then REBOOT saves and clears it, and going back
        /// to READ restores "GAM".
        /// </summary>
        private string str_mask;
        private string str_temp_mask;

        private void CommandTextChanged(object sender, EventArgs e)
        {
            if (sender.Equals(CB_SUBCOMMAND_GTRTO))
            {
                // Index 21 is sub-command 0x15, LGNMSG, which sends only the configuration string.
                if (CB_SUBCOMMAND_GTRTO.SelectedIndex == 21)
                {
                    panel5.Visible = panel6.Visible = panel7.Visible = collapsableGroup2.Visible = false;
                    collapsableGroup3.Visible = true;
                }
                else
                {
                    panel5.Visible = panel6.Visible = panel7.Visible = collapsableGroup2.Visible = true;
                    collapsableGroup3.Visible = false;

                    // panel5 is enabled while READ is chosen (LGNMSG leaves it as it is), so it
                    // tells whether READ's mask is to be saved or brought back.
                    if (CB_SUBCOMMAND_GTRTO.SelectedIndex == 2)
                    {
                        if (!panel5.Enabled)
                        {
                            str_mask = str_temp_mask;
                        }
                        panel5.Enabled = true;

                        if (CB_MASKCHOICE_GTRTO.SelectedIndex == 0)
                        {
                            panel6.Visible = true;
                            panel7.Visible = false;
                            collapsableGroup1.Height = 500;
                        }
                        else if (CB_MASKCHOICE_GTRTO.SelectedIndex == 1)
                        {
                            panel6.Visible = false;
                            panel7.Visible = true;
                            collapsableGroup1.Height = 200;
                        }
                    }
                    else
                    {
                        if (panel5.Enabled)
                        {
                            str_temp_mask = str_mask;
                        }
                        panel5.Enabled = false;
                        panel6.Visible = false;
                        panel7.Visible = false;
                        collapsableGroup1.Height = 200;
                        str_mask = "";
                    }
                }

                // Indexes 2 to 5 (READ, REBOOT, RESET, PWROFF) hide the output direction group,
                // but GetCommandText still writes its index into the fourth field.
                if ((CB_SUBCOMMAND_GTRTO.SelectedIndex >= 2) && (CB_SUBCOMMAND_GTRTO.SelectedIndex <= 5))
                {
                    collapsableGroup2.Visible = false;
                }
                else if (CB_SUBCOMMAND_GTRTO.SelectedIndex != 21)
                {
                    collapsableGroup2.Visible = true;
                }

            }
            else if (sender.Equals(CB_MASKCHOICE_GTRTO))
            {
                // Switching the mask source empties the field until an item is checked or an AT
                // command picked; configuration_mask keeps its bits.
                str_mask = "";

                if (CB_MASKCHOICE_GTRTO.SelectedIndex == 0)
                {
                    panel6.Visible = true;
                    panel7.Visible = false;
                    collapsableGroup1.Height = 500;
                }
                else if (CB_MASKCHOICE_GTRTO.SelectedIndex == 1)
                {
                    panel6.Visible = false;
                    panel7.Visible = true;
                    collapsableGroup1.Height = 200;
                }

                panel5.Visible = true;

            }
            else if (sender.Equals(CB_ATCOMMAND_GTRTO))
            {
                str_mask = CB_ATCOMMAND_GTRTO.Text;
            }
            else if (sender.Equals(CHECK_CONFIALL_GTRTO))
            {
                // Each SetItemChecked raises ItemCheck, so this handler runs once more per item
                // and sets or clears one bit each time.
                if (CHECK_CONFIALL_GTRTO.Checked)
                {
                    for (int i = 0; i < CHECKLB_CONFIGURATION_GTRTO.Items.Count; i++)
                        CHECKLB_CONFIGURATION_GTRTO.SetItemChecked(i, true);
                }
                else
                {
                    for (int i = 0; i < CHECKLB_CONFIGURATION_GTRTO.Items.Count; i++)
                        CHECKLB_CONFIGURATION_GTRTO.SetItemChecked(i, false);
                }
         }
            else if (sender.Equals(CHECKLB_CONFIGURATION_GTRTO))
            {
                // ItemCheck fires before the item's state changes, so the new state is read from
                // NewValue rather than from the list.
                ItemCheckEventArgs ea = (ItemCheckEventArgs)e;

                if (ea.NewValue == CheckState.Checked)
                {
                    // The item index is the bit position: checking items 0 (BSI) and 3 (CFG) gives
                    // 0x9, sent as "0000000000000009". The list has exactly 64 items, one per bit
                    // of the ulong.
                    configuration_mask |= ((ulong)1 << ea.Index);
                }
                else
                {
                    configuration_mask &= ~((ulong)1 << ea.Index);
                }

                str_mask = configuration_mask.ToString("X16");

               }

            // This runs for every sender, including the output direction and configuration string,
            // which have no branch of their own.
            Program.mainform.CommandTextList["GTRTO"] = GetCommandText();
            Program.mainform.TB_SEND_MAINFORM.Text = Program.mainform.CommandTextList["GTRTO"];

        }

        ulong configuration_mask = 0x0;

        /// <summary>
        /// The sub-command index is written as two hex digits, so index 21 becomes "15". READ with
        /// AT command "GAM" and direction 0 gives "AT+GTRTO=&lt;password&gt;,02,GAM,0,,,,FFFF$".
        /// Before str_mask is first set it is null, which string.Format writes as empty.
        /// </summary>
        private string GetCommandText()
        {
            // For LGNMSG the output direction field is left empty.
            if (CB_SUBCOMMAND_GTRTO.SelectedIndex == 21)
            {
                return
          string.Format("AT+GTRTO={0},{1},{2},{3},{4},{5},{6},FFFF$",
                    Program.password,
                     CB_SUBCOMMAND_GTRTO.SelectedIndex.ToString("X2"),
                     TB_CONFSTR_GTRTO.Text,
                     "", "", "", "");
            }

            return
            string.Format("AT+GTRTO={0},{1},{2},{3},{4},{5},{6},FFFF$",
                    Program.password,
                     CB_SUBCOMMAND_GTRTO.SelectedIndex.ToString("X2"),
                     str_mask,
                     (CB_OTPUTDIRECTION_GTRTO.SelectedIndex),
                     "", "", "");
        }

        /// <summary>
        /// The READ that Read on a configuration page sends: sub-command 2 with the "AT Command"
        /// mask choice naming the command, e.g. "GAM" for the page key "GTGAM".
        /// </summary>
        public string GetReadText(string key)
        {
            // The output direction is fixed at 0. A key shorter than two characters makes
            // Substring throw.
            return string.Format("AT+GTRTO={0},{1},{2},{3},{4},{5},{6},FFFF$",
                    Program.password, "02", key.Substring(2), 0, "", "", "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels docked Top stack in reverse of the order they are added, so panel4 sits at the
        /// top of panel2 and panel7 at the bottom. panel5 starts disabled, which the READ save and
        /// restore in CommandTextChanged depends on. The sub-command items must stay in order,
        /// because the selected index is sent as the code.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.collapsableGroup3 = new CollapsableGroup();
            this.TB_CONFSTR_GTRTO = new TextBox();
            this.label8 = new Label();
            this.collapsableGroup2 = new CollapsableGroup();
            this.CB_OTPUTDIRECTION_GTRTO = new ComboBox();
            this.label7 = new Label();
            this.collapsableGroup1 = new CollapsableGroup();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label6 = new Label();
            this.CB_ATCOMMAND_GTRTO = new ComboBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBox1 = new GroupBox();
            this.CHECKLB_CONFIGURATION_GTRTO = new CheckedListBox();
            this.CHECK_CONFIALL_GTRTO = new CheckBox();
            this.label4 = new Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label5 = new Label();
            this.CB_MASKCHOICE_GTRTO = new ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.CB_SUBCOMMAND_GTRTO = new ComboBox();
            this.label3 = new Label();
            this.panel1.SuspendLayout();
            this.collapsableGroup3.SuspendLayout();
            this.collapsableGroup2.SuspendLayout();
            this.collapsableGroup1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(785, 50);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(98, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(624, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "is used to retrieve information from the terminal or control the terminal to execute certain actions.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "AT+GTRTO";
            // 
            // collapsableGroup3
            // 
            this.collapsableGroup3.Caption = "Other Settings";
            this.collapsableGroup3.CaptionBarBackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.collapsableGroup3.Controls.Add(this.TB_CONFSTR_GTRTO);
            this.collapsableGroup3.Controls.Add(this.label8);
            this.collapsableGroup3.Dock = DockStyle.Top;
            this.collapsableGroup3.ExpandToSize = new System.Drawing.Size(0, 0);
            this.collapsableGroup3.Location = new System.Drawing.Point(0, 674);
            this.collapsableGroup3.Name = "collapsableGroup3";
            this.collapsableGroup3.Size = new System.Drawing.Size(785, 78);
            this.collapsableGroup3.TabIndex = 5;
            // 
            // TB_CONFSTR_GTRTO
            // 
            this.TB_CONFSTR_GTRTO.Location = new System.Drawing.Point(172, 37);
            this.TB_CONFSTR_GTRTO.MaxLength = 250;
            this.TB_CONFSTR_GTRTO.Name = "TB_CONFSTR_GTRTO";
            this.TB_CONFSTR_GTRTO.Size = new System.Drawing.Size(600, 22);
            this.TB_CONFSTR_GTRTO.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(22, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(138, 14);
            this.label8.TabIndex = 1;
            this.label8.Text = "Configuration String:";
            // 
            // collapsableGroup2
            // 
            this.collapsableGroup2.Caption = "Other Settings";
            this.collapsableGroup2.CaptionBarBackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.collapsableGroup2.Controls.Add(this.CB_OTPUTDIRECTION_GTRTO);
            this.collapsableGroup2.Controls.Add(this.label7);
            this.collapsableGroup2.Dock = DockStyle.Top;
            this.collapsableGroup2.ExpandToSize = new System.Drawing.Size(0, 0);
            this.collapsableGroup2.Location = new System.Drawing.Point(0, 596);
            this.collapsableGroup2.Name = "collapsableGroup2";
            this.collapsableGroup2.Size = new System.Drawing.Size(785, 78);
            this.collapsableGroup2.TabIndex = 4;
            // 
            // CB_OTPUTDIRECTION_GTRTO
            // 
            this.CB_OTPUTDIRECTION_GTRTO.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.CB_OTPUTDIRECTION_GTRTO.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_OTPUTDIRECTION_GTRTO.FormattingEnabled = true;
            this.CB_OTPUTDIRECTION_GTRTO.Items.AddRange(new object[] {
            "0: The message will be output to the backend server",
            "1: The message will be output to the main serial port",
            "2: Reserved",
            "3: If the command is received via SMS, the message will be output to the original SMS number; otherwise the message will be output to the backend server"});
            this.CB_OTPUTDIRECTION_GTRTO.Location = new System.Drawing.Point(162, 37);
            this.CB_OTPUTDIRECTION_GTRTO.Name = "CB_OTPUTDIRECTION_GTRTO";
            this.CB_OTPUTDIRECTION_GTRTO.Size = new System.Drawing.Size(610, 22);
            this.CB_OTPUTDIRECTION_GTRTO.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(115, 14);
            this.label7.TabIndex = 1;
            this.label7.Text = "Output Direction:";
            // 
            // collapsableGroup1
            // 
            this.collapsableGroup1.Caption = "Main Settings";
            this.collapsableGroup1.CaptionBarBackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.collapsableGroup1.Controls.Add(this.panel2);
            this.collapsableGroup1.Dock = DockStyle.Top;
            this.collapsableGroup1.ExpandToSize = new System.Drawing.Size(0, 0);
            this.collapsableGroup1.Location = new System.Drawing.Point(0, 50);
            this.collapsableGroup1.Name = "collapsableGroup1";
            this.collapsableGroup1.Size = new System.Drawing.Size(785, 546);
            this.collapsableGroup1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(785, 546);
            this.panel2.TabIndex = 1;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label6);
            this.panel7.Controls.Add(this.CB_ATCOMMAND_GTRTO);
            this.panel7.Dock = DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 476);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(785, 58);
            this.panel7.TabIndex = 25;
            this.panel7.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 14);
            this.label6.TabIndex = 23;
            this.label6.Text = "AT Command:";
            // 
            // CB_ATCOMMAND_GTRTO
            // 
            this.CB_ATCOMMAND_GTRTO.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_ATCOMMAND_GTRTO.FormattingEnabled = true;
            this.CB_ATCOMMAND_GTRTO.Items.AddRange(new object[] {
            "BSI", "SRI", "CFG", "TOW", "EPS", "DIS", "OUT", "IOB", "TMA", "FRI",
            "GEO", "SPD", "SOS", "PIN", "OWH", "DOG", "IDL", "HMC", "HBM", "WLT",
            "HRM", "CRA", "FFC", "Reserved", "SSR", "PDS", "VMS", "VVS", "BZA", "SPA",
            "AVS", "RMD", "PEO", "ASC", "PCS", "SDS", "STP", "EMR", "UPC", "GLM",
            "GAM"});
            this.CB_ATCOMMAND_GTRTO.Location = new System.Drawing.Point(132, 19);
            this.CB_ATCOMMAND_GTRTO.Name = "CB_ATCOMMAND_GTRTO";
            this.CB_ATCOMMAND_GTRTO.Size = new System.Drawing.Size(121, 22);
            this.CB_ATCOMMAND_GTRTO.TabIndex = 22;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.groupBox1);
            this.panel6.Controls.Add(this.label4);
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 127);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(785, 349);
            this.panel6.TabIndex = 24;
            this.panel6.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CHECKLB_CONFIGURATION_GTRTO);
            this.groupBox1.Controls.Add(this.CHECK_CONFIALL_GTRTO);
            this.groupBox1.Location = new System.Drawing.Point(153, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(606, 306);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            // 
            // CHECKLB_CONFIGURATION_GTRTO
            // 
            this.CHECKLB_CONFIGURATION_GTRTO.CheckOnClick = true;
            this.CHECKLB_CONFIGURATION_GTRTO.FormattingEnabled = true;
            this.CHECKLB_CONFIGURATION_GTRTO.Items.AddRange(new object[] {
            "BSI", "SRI", "Reserved", "CFG", "TOW", "EPS", "DIS", "OUT",
            "IOB", "TMA", "FRI", "GEO", "SPD", "SOS", "Reserved", "PIN",
            "OWH", "DOG", "Reserved", "IDL", "HMC", "HBM", "Reserved", "Reserved",
            "WLT", "HRM", "CRA", "FFC", "Reserved", "SSR", "Reserved", "Reserved",
            "Reserved", "PDS", "VMS", "VVS", "BZA", "SPA", "AVS", "Reserved",
            "Reserved", "Reserved", "Reserved", "RMD", "PEO", "Reserved", "ASC", "PCS",
            "SDS", "STP", "EMR", "Reserved", "Reserved", "Reserved", "Reserved", "Reserved",
            "UPC", "Reserved", "GLM", "GAM", "Reserved", "Reserved", "Reserved", "Reserved"});
            this.CHECKLB_CONFIGURATION_GTRTO.Location = new System.Drawing.Point(14, 17);
            this.CHECKLB_CONFIGURATION_GTRTO.MultiColumn = true;
            this.CHECKLB_CONFIGURATION_GTRTO.Name = "CHECKLB_CONFIGURATION_GTRTO";
            this.CHECKLB_CONFIGURATION_GTRTO.Size = new System.Drawing.Size(484, 276);
            this.CHECKLB_CONFIGURATION_GTRTO.TabIndex = 2;
            // 
            // CHECK_CONFIALL_GTRTO
            // 
            this.CHECK_CONFIALL_GTRTO.AutoSize = true;
            this.CHECK_CONFIALL_GTRTO.Location = new System.Drawing.Point(512, 18);
            this.CHECK_CONFIALL_GTRTO.Name = "CHECK_CONFIALL_GTRTO";
            this.CHECK_CONFIALL_GTRTO.Size = new System.Drawing.Size(82, 18);
            this.CHECK_CONFIALL_GTRTO.TabIndex = 1;
            this.CHECK_CONFIALL_GTRTO.Text = "Check All";
            this.CHECK_CONFIALL_GTRTO.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 14);
            this.label4.TabIndex = 18;
            this.label4.Text = "Configuration Mask:";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.CB_MASKCHOICE_GTRTO);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Enabled = false;
            this.panel5.Location = new System.Drawing.Point(0, 79);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(785, 48);
            this.panel5.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 14);
            this.label5.TabIndex = 21;
            this.label5.Text = "Mask Choice:";
            // 
            // CB_MASKCHOICE_GTRTO
            // 
            this.CB_MASKCHOICE_GTRTO.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_MASKCHOICE_GTRTO.FormattingEnabled = true;
            this.CB_MASKCHOICE_GTRTO.Items.AddRange(new object[] {
            "Mask Choice",
            "AT Command"});
            this.CB_MASKCHOICE_GTRTO.Location = new System.Drawing.Point(130, 11);
            this.CB_MASKCHOICE_GTRTO.Name = "CB_MASKCHOICE_GTRTO";
            this.CB_MASKCHOICE_GTRTO.Size = new System.Drawing.Size(173, 22);
            this.CB_MASKCHOICE_GTRTO.TabIndex = 20;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.CB_SUBCOMMAND_GTRTO);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(785, 79);
            this.panel4.TabIndex = 22;
            // 
            // CB_SUBCOMMAND_GTRTO
            // 
            this.CB_SUBCOMMAND_GTRTO.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.CB_SUBCOMMAND_GTRTO.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_SUBCOMMAND_GTRTO.FormattingEnabled = true;
            this.CB_SUBCOMMAND_GTRTO.Items.AddRange(new object[] {
            "0: GPS. Get the GPS related information via message +RESP: GTGPS.",
            "1: RTL. Request the terminal to report its current position immediately via message +RESP: GTRTL.",
            "2: READ. Get the current configuration of the terminal via message +RESP: GTALM or +RESP: GTALS or +RESP: GTALC.",
            "3: REBOOT. Reboot the terminal.",
            "4: RESET. Reset all parameters to factory setting. Parameters configured by AT+GTBSI, AT+GTSRI and AT+GTCFG will not be reset.",
            "5: PWROFF. Power off the device.",
            "6: CID. Get the ICCID of the SIM card which is being used by the terminal via message +RESP:GTCID.",
            "7: CSQ. Get the current received signal strength of the terminal via message +RESP: GTCSQ.",
            "8: VER. Get the version information of the device via message +RESP: GTVER.",
            "9: BAT. Get the battery level and adapter status of the terminal via message +RESP: GTBAT.",
            "A: IOS. Get status of all the IO ports via message +RESP: GTIOS.",
            "B: TMZ. Get the time zone settings via message +RESP:GTTMZ.",
            "C: Reserved",
            "D: Reserved",
            "E: GSV: Request the device to report the GPS fix level.",
            "F: INF: Read the device information report function.",
            "10: Reserved",
            "11: Reserved",
            "12: Reserved",
            "13: CLASC. Clear calibration data.",
            "14: DELBUF. Delete all the buffered reports.",
            "15: LGNMSG. It is used to store configuration string in the device."});
            this.CB_SUBCOMMAND_GTRTO.Location = new System.Drawing.Point(128, 34);
            this.CB_SUBCOMMAND_GTRTO.Name = "CB_SUBCOMMAND_GTRTO";
            this.CB_SUBCOMMAND_GTRTO.Size = new System.Drawing.Size(631, 22);
            this.CB_SUBCOMMAND_GTRTO.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 14);
            this.label3.TabIndex = 16;
            this.label3.Text = "Sub Command:";
            // 
            // GTRTO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.collapsableGroup3);
            this.Controls.Add(this.collapsableGroup2);
            this.Controls.Add(this.collapsableGroup1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "GTRTO";
            this.Size = new System.Drawing.Size(785, 758);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.collapsableGroup3.ResumeLayout(false);
            this.collapsableGroup3.PerformLayout();
            this.collapsableGroup2.ResumeLayout(false);
            this.collapsableGroup2.PerformLayout();
            this.collapsableGroup1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
