/*
 * Checks the firmware upgrade page: Start sends the chosen file, the navigation list, menu and
 * tool bar stay disabled while it runs and are enabled again after, and the port then serves
 * normal commands. The device counts the bytes it received and acknowledges that count, which the
 * result label shows.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DorleRel.Tests
{
    public class UpgradeTests
    {
        // Chooses the file and presses Start; returns whether the navigation, menu or tool bar is
        // enabled right after.
        private static bool Start(Session s, string file)
        {
            // Clicking and reading the enabled state in one Do reads the state right after the
            // click, before the window thread handles anything else.
            return Session.Do(() =>
            {
                Session.Get<TextBox>(s.Get<object>("upg"), "TB_FILE_UPGRADE").Text = file;
                Session.Get<Button>(s.Get<object>("upg"), "BTN_START_UPGRADE").PerformClick();
                return Session.Get<Control>(s.Form, "toolStrip1").Enabled || Session.Get<Control>(s.Form, "menuStrip1").Enabled
                    || Session.Get<Control>(s.Form, "xPanderPanelList1").Enabled;
            });
        }

        [Fact]
        public void UpgradeSendsTheFileAndGivesThePortBack()
        {
            using (Session s = new Session())
            {
                string file = Path.GetTempFileName();
                File.WriteAllBytes(file, new byte[50000]);
                s.Open();
                s.Link("linkLabel9");
                Assert.False(Start(s, file));

                Label result = Session.Get<Label>(s.Get<object>("upg"), "LB_RESULT_UPGRADE");
                Session.Until(() => result.Text != "Upgrading...");
                // 50000 zero bytes were written, so all 50000 must reach the device.
                Assert.Equal("Succeed to upgrade: 50000 bytes sent", Session.Do(() => result.Text));
                Assert.True(s.Get<Control>("toolStrip1").Enabled && s.Get<Control>("menuStrip1").Enabled && s.Get<Control>("xPanderPanelList1").Enabled);

                s.Link("linkLabel2");
                s.Click("TSB_WRITE");
                // A write that succeeds shows that the device went back to reading commands after
                // taking the firmware bytes.
                Assert.Equal("Succeed to Write GTGAM", s.Box());
                File.Delete(file);
            }
        }

        [Fact]
        public void EmptyFileFieldSendsNothing()
        {
            using (Session s = new Session())
            {
                s.Open();
                s.Link("linkLabel9");
                // Post rather than Do, because the empty field opens a message box, and Invoke
                // would wait until that box was closed, which Box below cannot do before Invoke
                // returns.
                Session.Post(() => Start(s, ""));
                Assert.Equal("Please choose a firmware file", s.Box());
                Assert.True(s.Get<Control>("toolStrip1").Enabled);
                Assert.Equal("", Session.Do(() => Session.Get<Label>(s.Get<object>("upg"), "LB_RESULT_UPGRADE").Text));
            }
        }
    }
}
