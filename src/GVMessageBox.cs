using System.Drawing;
using System.Windows.Forms;

namespace DorleRel
{
    /// <summary>A small dialog with a text, marked as success or failure, and an OK button.</summary>
    public class GVMessageBox : Form
    {
        public GVMessageBox(string text, string caption, bool success)
        {
            PictureBox icon = new PictureBox();
            icon.Image = (success ? SystemIcons.Information : SystemIcons.Error).ToBitmap();
            icon.Location = new Point(16, 16);
            icon.Size = new Size(32, 32);

            Label label = new Label();
            label.Name = "LB_TEXT";
            label.Text = text;
            label.ForeColor = success ? Color.DarkGreen : Color.DarkRed;
            label.Location = new Point(60, 16);
            label.Size = new Size(300, 50);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(150, 76);

            Controls.AddRange(new Control[] { icon, label, ok });
            AcceptButton = ok;
            Text = caption;
            ClientSize = new Size(380, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
