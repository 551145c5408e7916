// Stand-in for the XRite.UI.Scalable.Control buttons and label of the host framework: owner-drawn buttons with a "selected" look, an ink well that shows a colour, and a label that can draw a frame.
namespace XRite.UI.Scalable.Control
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XRite.UI;

    public class ScalableControl : Control
    {
        private bool m_bTextCentered = true;
        private int m_iTextXOffset;

        public ScalableControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool TextCentered
        {
            get { return m_bTextCentered; }
            set { m_bTextCentered = value; Invalidate(); }
        }

        public int TextXOffset
        {
            get { return m_iTextXOffset; }
            set { m_iTextXOffset = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    public class ScalableButton : ScalableControl
    {
        private bool m_bSelected;
        private bool m_bInActive;
        private bool m_bPressed;
        private bool m_bTextVerticalCentered = true;

        public ScalableButton()
        {
            BackColor = Color.FromArgb(205, 205, 205);
            Size = new Size(100, 36);
        }

        public Image Icon { get; set; }

        public Point IconLocation { get; set; }

        public Size IconSize { get; set; }

        public Color TransparentColor { get; set; }

        public EFontSize XRiteFontSize { get; set; }

        public EFontStyle XRiteFontStyle { get; set; }

        public EFontType XRiteFontType { get; set; }

        public bool InActive
        {
            get { return m_bInActive; }
            set { m_bInActive = value; Invalidate(); }
        }

        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; Invalidate(); }
        }

        public bool TextVerticalCentered
        {
            get { return m_bTextVerticalCentered; }
            set { m_bTextVerticalCentered = value; Invalidate(); }
        }

        /// Colour of the button face.
        protected virtual Color FaceColor
        {
            get { return Color.FromArgb(232, 232, 232); }
        }

        protected virtual Color FaceTextColor
        {
            get { return Color.Black; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                m_bPressed = true;
                Focus();
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_bPressed = false;
            Invalidate();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                OnClick(EventArgs.Empty);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle face = new Rectangle(1, 1, Width - 3, Height - 3);
            Color faceColor = m_bPressed ? ControlPaint.Dark(FaceColor, 0.05f) : FaceColor;
            using (Brush brush = new SolidBrush(faceColor))
            {
                g.FillRectangle(brush, face);
            }
            ControlPaint.DrawBorder3D(g, face, m_bPressed ? Border3DStyle.Sunken : Border3DStyle.Raised);
            if (Icon != null)
            {
                Size size = IconSize.IsEmpty ? Icon.Size : IconSize;
                g.DrawImage(Icon, new Rectangle(IconLocation, size));
            }
            PaintContent(g, Rectangle.Inflate(face, -3, -3));
            if (m_bSelected)
            {
                using (Pen pen = new Pen(SystemColors.Highlight, 3))
                {
                    g.DrawRectangle(pen, 2, 2, Width - 5, Height - 5);
                }
            }
            else if (Focused && ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(face, -3, -3));
            }
        }

        /// Draws what the button shows inside its face; a plain button shows its text.
        protected virtual void PaintContent(Graphics g, Rectangle area)
        {
            PaintText(g, area, Text);
        }

        protected void PaintText(Graphics g, Rectangle area, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
            flags |= TextCentered ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            flags |= m_bTextVerticalCentered ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top;
            area.X += TextXOffset;
            area.Width -= TextXOffset;
            Color color = (Enabled && !m_bInActive) ? FaceTextColor : SystemColors.GrayText;
            TextRenderer.DrawText(g, text, Font, area, color, flags);
        }
    }

    public class BtnKeyDoubleWidthGray : ScalableButton
    {
    }

    public class BtnPaperSmallDark : ScalableButton
    {
        protected override Color FaceColor
        {
            get { return Color.FromArgb(96, 96, 96); }
        }

        protected override Color FaceTextColor
        {
            get { return Color.White; }
        }
    }

    /// An ink well: a colour swatch, with the colour's name (or the button's text) under it.
    public class BtnInkWell : ScalableButton
    {
        private Color m_inkColor = Color.Empty;
        private bool m_bInkWellOn = true;
        private string m_strColorName = string.Empty;
        private bool m_bShowInkWellLabel;

        public BtnInkWell()
        {
            Size = new Size(90, 90);
        }

        /// When true a click selects the well (the dialog moves the selection between wells).
        public bool AllowSelection { get; set; }

        public Color InkColor
        {
            get { return m_inkColor; }
            set { m_inkColor = value; Invalidate(); }
        }

        public bool InkWellOn
        {
            get { return m_bInkWellOn; }
            set { m_bInkWellOn = value; Invalidate(); }
        }

        public string ColorName
        {
            get { return m_strColorName; }
            set { m_strColorName = value ?? string.Empty; Invalidate(); }
        }

        public bool ShowInkWellLabel
        {
            get { return m_bShowInkWellLabel; }
            set { m_bShowInkWellLabel = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            if (AllowSelection)
            {
                Selected = true;
            }
            base.OnClick(e);
        }

        protected override void PaintContent(Graphics g, Rectangle area)
        {
            string label = (m_bShowInkWellLabel && m_strColorName.Length > 0) ? m_strColorName : Text;
            Rectangle well = area;
            if (!string.IsNullOrEmpty(label))
            {
                int textHeight = Math.Min(Font.Height + 4, area.Height / 3);
                well.Height -= textHeight;
                PaintText(g, new Rectangle(area.X, well.Bottom, area.Width, textHeight), label);
            }
            well.Inflate(-4, -4);
            if (well.Width <= 0 || well.Height <= 0)
            {
                return;
            }
            if (m_bInkWellOn && !m_inkColor.IsEmpty && m_inkColor.A > 0)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(255, m_inkColor)))
                {
                    g.FillRectangle(brush, well);
                }
            }
            else
            {
                g.FillRectangle(Brushes.White, well);
            }
            g.DrawRectangle(Pens.DimGray, well);
        }
    }

    public class ScalableLabel : Label
    {
        private bool m_bPaintBorder;
        private Color m_borderColor = Color.Black;

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        public bool PaintBorder
        {
            get { return m_bPaintBorder; }
            set { m_bPaintBorder = value; Invalidate(); }
        }

        public EFontSize XRiteFontSize { get; set; }

        public EFontType XRiteFontType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_bPaintBorder)
            {
                using (Pen pen = new Pen(m_borderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
