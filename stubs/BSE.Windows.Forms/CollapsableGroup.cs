// Stand-in for the CollapsableGroup of the BSE.Windows.Forms control library, which no package
// registry serves: a group whose caption bar shows Caption on CaptionBarBackColor, and which
// collapses to that bar and expands again when the bar is clicked.
using System.Drawing;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public class CollapsableGroup : Panel
    {
        private const int CaptionBarHeight = 24;
        private int expandedHeight;
        private bool collapsed;
        private string caption = "";
        private Color captionBarBackColor = SystemColors.ControlDarkDark;

        public CollapsableGroup()
        {
            // The bar is painted in the top padding, so docked children start below it.
            Padding = new Padding(0, CaptionBarHeight, 0, 0);
            ResizeRedraw = true;
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Invalidate(); }
        }

        public Color CaptionBarBackColor
        {
            get { return captionBarBackColor; }
            set { captionBarBackColor = value; Invalidate(); }
        }

        /// <summary>The size to expand to; a height of 0 means the height it had before collapsing.</summary>
        public Size ExpandToSize { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bar = new Rectangle(0, 0, Width, CaptionBarHeight);
            using (SolidBrush brush = new SolidBrush(captionBarBackColor))
            {
                e.Graphics.FillRectangle(brush, bar);
            }
            TextRenderer.DrawText(e.Graphics, (collapsed ? "+ " : "- ") + caption, Font, bar, Color.White,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < CaptionBarHeight)
            {
                if (collapsed)
                {
                    Height = ExpandToSize.Height > 0 ? ExpandToSize.Height : expandedHeight;
                }
                else
                {
                    expandedHeight = Height;
                    Height = CaptionBarHeight;
                }
                collapsed = !collapsed;
                Invalidate();
            }
        }
    }
}
