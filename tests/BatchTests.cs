/*
 * Drives the Write All and Read All buttons against the device program that socat joins to the
 * port, and checks the message box each batch ends with. SetPages fills the GTGAM and GTCFG pages
 * before a batch so the batch sends those values. The device keeps what is written, so a later
 * read checks the write. A Session built with null gives a port that never answers.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorleRel;
using Xunit;

namespace DorleRel.Tests
{
    public class BatchTests
    {
        /// <summary>
        /// Both controls belong to the window thread, so they are set inside Do; mode is the combo
        /// box index, and an empty new password leaves the device's password as it was, since the
        /// device only takes a non-empty first GTCFG field.
        /// </summary>
        private static void SetPages(Session s, int mode, string new_password)
        {
            Session.Do(() =>
            {
                Session.Get<ComboBox>(s.Get<object>("gam"), "CB_MODE_GTGAM").SelectedIndex = mode;
                Session.Get<TextBox>(s.Get<object>("cfg"), "TB_NEWPASSWORD_GTCFG").Text = new_password;
            });
        }

        [Fact]
        public void WriteAllWritesEveryPageAndTheNewPasswordLast()
        {
            using (Session s = new Session())
            {
                s.Open();
                SetPages(s, 1, "secret");
                s.Click("TSB_WRITEALL");
                Assert.Equal("Finished to write all the configuration", s.Box());
                Assert.Equal("secret", Program.password);

                s.Link("linkLabel2");
                s.Click("TSB_READ");
                Assert.Equal("Succeed to Read GTGAM", s.Box());
                // The read-back text carries secret as its password, so commands after the batch
                // use the new password.
                Assert.Equal("AT+GTGAM=secret,1,FFFF$", s.SendBox);
            }
        }

        [Fact]
        public void ReadAllBringsEveryConfigurationBack()
        {
            using (Session s = new Session())
            {
                s.Open();
                SetPages(s, 1, "");
                s.Click("TSB_WRITEALL");
                Assert.Equal("Finished to write all the configuration", s.Box());
                // These page values are never written, so Read All has to overwrite them with the
                // stored mode 1 and empty password.
                SetPages(s, 0, "other");

                s.Click("TSB_READALL");
                Assert.Equal("Finished to read all the configuration", s.Box());
                Assert.Equal("AT+GTGAM=000000,1,FFFF$", s.Form.CommandTextList["GTGAM"]);
                // The device stores GTCFG's fields as sent, here one empty field, so the read-back
                // text has nothing between the two commas.
                Assert.Equal("AT+GTCFG=000000,,FFFF$", s.Form.CommandTextList["GTCFG"]);
            }
        }

        [Fact]
        public void FailedCommandInsideABatchIsLoggedAndTheBatchEnds()
        {
            using (Session s = new Session())
            {
                s.Open();
                // Nothing was written to this device, so every read gets +ERR:GTRTO,02 back, yet
                // the batch still ends with its finished box.
                s.Click("TSB_READALL");
                Assert.Equal("Finished to read all the configuration", s.Box());
                // Substring(10) drops a ten-character prefix from each log line before the lines
                // are compared with Fail.
                Assert.Contains("Fail", Session.Do(() => Session.Get<ListBox>(s.Form, "LB_LOG").Items.Cast<string>().Select(l => l.Substring(10)).ToList()));
            }
        }

        [Fact]
        public void BatchWhoseSleepFailsStillEnds()
        {
            using (Session s = new Session(null))
            {
                // The silent port never answers, so the timeout is cut to 300 ms to let the batch
                // and the write end within the 15 seconds that Box waits.
                Session.Do(() => s.Get<Timer>("Timeout_Timer").Interval = 300);
                s.Open();
                s.Click("TSB_READALL");
                Assert.Equal(":0 comomands failed to execute", s.Box());
                s.Link("linkLabel2");
                s.Click("TSB_WRITE");
                Assert.Equal("Failed to Write GTGAM", s.Box());
            }
        }

        [Fact]
        public void TrafficReachesTheLogFile()
        {
            using (Session s = new Session())
            {
                string log = Path.GetTempFileName();
                // The path is set before Open so that the traffic from the read below reaches the
                // temporary file.
                Session.Do(() => s.Form.log_save_path = log);
                s.Open();
                s.Link("linkLabel2");
                s.Click("TSB_READ");
                Assert.Equal("Failed to Read GTGAM", s.Box());
                // Polled, because the file can lag behind the message box.
                Session.Until(() => File.ReadAllText(log).Contains("Receive: +ERR:GTRTO,02,FFFF$"));
                // A GTGAM read goes out as GTRTO sub-command 02 with GAM, and an empty device
                // answers it with an error, hence the failed read above.
                Assert.Contains("Send: AT+GTRTO=000000,02,GAM,0,,,,FFFF$", File.ReadAllText(log));
                File.Delete(log);
            }
        }
    }
}
