/*
 * Checks the navigation links, the GTRTO page's choices, opening the port, and single-page writes
 * and reads against the device program. Each link puts its page in the usercontrol field and
 * rebuilds the send box from that page. Opening fills the status bar and Program fields from the
 * versions given on the device's command line, A01 H02 P03 and the IMEI.
 */
using System;
using System.Windows.Forms;
using DorleRel;
using Xunit;

namespace DorleRel.Tests
{
    public class LinkTests
    {
        [Fact]
        public void EachLinkShowsItsPageAndItsCommandText()
        {
            using (Session s = new Session())
            {
                s.Link("linkLabel2");
                Assert.Equal("GTGAM", s.Get<UserControl>("usercontrol").Name);
                // 000000 is the Program.password that Session sets before building the window, and
                // 0 is the GTGAM mode at index 0.
                Assert.Equal("AT+GTGAM=000000,0,FFFF$", s.SendBox);
                s.Link("linkLabel3");
                Assert.Equal("GTCFG", s.Get<UserControl>("usercontrol").Name);
                s.Link("linkLabel9");
                Assert.Equal("Upgrade", s.Get<UserControl>("usercontrol").Name);
                s.Link("linkLabel1");
                Assert.Equal("GTRTO", s.Get<UserControl>("usercontrol").Name);
                Assert.Equal("AT+GTRTO=000000,00,,0,,,,FFFF$", s.SendBox);
            }
        }

        [Fact]
        public void GtrtoChoicesRebuildTheSendBox()
        {
            using (Session s = new Session())
            {
                object rto = s.Get<object>("rto");
                Assert.False(Session.Do(() => Session.Get<Panel>(rto, "panel6").Visible));
                Session.Do(() =>
                {
                    Session.Get<ComboBox>(rto, "CB_SUBCOMMAND_GTRTO").SelectedIndex = 2;
                    CheckedListBox mask = Session.Get<CheckedListBox>(rto, "CHECKLB_CONFIGURATION_GTRTO");
                    mask.SetItemChecked(0, true);
                    mask.SetItemChecked(3, true);
                });
                // Sub-command index 2 gives code 02, and checking items 0 and 3 sets bits 1 and 8,
                // so the mask is 9 written as 16 hex digits.
                Assert.Equal("AT+GTRTO=000000,02,0000000000000009,0,,,,FFFF$", s.SendBox);

                Session.Do(() =>
                {
                    Session.Get<ComboBox>(rto, "CB_SUBCOMMAND_GTRTO").SelectedIndex = 21;
                    Session.Get<TextBox>(rto, "TB_CONFSTR_GTRTO").Text = "hello";
                });
                // Index 21 gives code 15, as 21 is 0x15; the text takes the mask's place and the
                // field that held 0 is left empty.
                Assert.Equal("AT+GTRTO=000000,15,hello,,,,,FFFF$", s.SendBox);

                // READ's mask comes back after LGNMSG, and after two other sub-commands in a row.
                foreach (int[] path in new[] { new[] { 2 }, new[] { 0, 1, 2 } })
                {
                    // Each index is set in turn inside one Do, so each change's handler runs
                    // before the next; the mask of 9 must survive both paths.
                    Session.Do(() => Array.ForEach(path, i => Session.Get<ComboBox>(rto, "CB_SUBCOMMAND_GTRTO").SelectedIndex = i));
                    Assert.Equal("AT+GTRTO=000000,02,0000000000000009,0,,,,FFFF$", s.SendBox);
                }
            }
        }

        [Fact]
        public void OpenShowsTheDeviceVersionsAndOffersReadWrite()
        {
            using (Session s = new Session())
            {
                s.Link("linkLabel2");
                Assert.False(s.Get<ToolStripButton>("TSB_WRITE").Enabled);
                s.Open();
                // The status label shows protocol, software and IMEI, while hardware H02 only
                // reaches Program.hardware_version.
                Assert.Equal("Protocol version: P03   Software version: A01   IMEI: 862000000000001",
                    s.Get<ToolStripStatusLabel>("TSSL_DEVINFO").Text);
                Assert.Equal("H02", Program.hardware_version);
                Assert.True(s.Get<ToolStripButton>("TSB_READ").Enabled);
                Assert.True(s.Get<ToolStripButton>("TSB_WRITE").Enabled);
                s.Link("linkLabel1");
                // On the GTRTO page only writing is offered.
                Assert.False(s.Get<ToolStripButton>("TSB_READ").Enabled);
                Assert.True(s.Get<ToolStripButton>("TSB_WRITE").Enabled);
            }
        }

        [Fact]
        public void WriteThenReadBringsTheConfigurationBack()
        {
            using (Session s = new Session())
            {
                s.Open();
                s.Link("linkLabel2");
                Session.Do(() => Session.Get<ComboBox>(s.Get<object>("gam"), "CB_MODE_GTGAM").SelectedIndex = 1);
                s.Click("TSB_WRITE");
                Assert.Equal("Succeed to Write GTGAM", s.Box());
                // The page is reset to 0 before the read, so the 1 in the send box can only have
                // come from the device.
                Session.Do(() => Session.Get<ComboBox>(s.Get<object>("gam"), "CB_MODE_GTGAM").SelectedIndex = 0);

                s.Click("TSB_READ");
                Assert.Equal("Succeed to Read GTGAM", s.Box());
                Assert.Equal("AT+GTGAM=000000,1,FFFF$", s.SendBox);
            }
        }

        [Fact]
        public void WriteGtcfgChangesThePasswordThatLaterCommandsCarry()
        {
            using (Session s = new Session())
            {
                s.Open();
                s.Link("linkLabel3");
                Session.Do(() => Session.Get<TextBox>(s.Get<object>("cfg"), "TB_NEWPASSWORD_GTCFG").Text = "secret");
                s.Click("TSB_WRITE");
                Assert.Equal("Succeed to Write GTCFG", s.Box());
                Assert.Equal("secret", Program.password);

                s.Click("TSB_READ");
                Assert.Equal("Succeed to Read GTCFG", s.Box());
                // The first secret is the password the command now carries, and the second is the
                // new-password field the device stored.
                Assert.Equal("AT+GTCFG=secret,secret,FFFF$", s.SendBox);
            }
        }

        [Fact]
        public void WrongPasswordEmptiesTheQueue()
        {
            // The device expects 111111 while the program sends 000000, so the port is opened by
            // hand and the password box is read before the queue is waited on for one second.
            using (Session s = new Session("111111 A01 H02 P03 862000000000001"))
            {
                Session.Do(() => s.Get<ToolStripComboBox>("TSCB_PORT").Text = s.Port);
                s.Click("TSB_OPEN");
                Assert.Equal("Password is error", s.Box());
                s.Idle(1);
                Assert.Equal("Fail", s.LastLog.Substring(10));
            }
        }

        [Fact]
        public void SilentDeviceFailsAfterTheTimeout()
        {
            using (Session s = new Session(null))
            {
                // 300 ms lets each unanswered command fail quickly, both during Open and for the
                // write below.
                Session.Do(() => s.Get<Timer>("Timeout_Timer").Interval = 300);
                s.Open();
                Assert.Equal("Fail", s.LastLog.Substring(10));
                s.Link("linkLabel2");
                s.Click("TSB_WRITE");
                Assert.Equal("Failed to Write GTGAM", s.Box());
            }
        }
    }
}
