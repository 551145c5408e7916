// Stand-in for XRite.UI.Scalable.ScalablePanel of the host framework: the base of its panels, with a "selected" look (a highlighted frame) and the images of both looks.
namespace XRite.UI.Scalable
{
    using System.Drawing;
    using System.Windows.Forms;

    public class ScalablePanel : Panel
    {
        private bool m_bSelected;

        public ScalablePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Image BackGroundImageSelected { get; set; }

        public Image BackGroundImageUnSelected { get; set; }

        public bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                m_bSelected = value;
                Image image = value ? BackGroundImageSelected : BackGroundImageUnSelected;
                if (image != null)
                {
                    BackgroundImage = image;
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_bSelected)
            {
                using (Pen pen = new Pen(SystemColors.Highlight, 2))
                {
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
                }
            }
        }
    }
}
