// Stand-in for ATSIICore.UI.PnlEditableLABWidget of the host framework: three number fields (L*, a*, b*) that report every change of the Lab values.
namespace ATSIICore.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XRite.ColorEnumerations.ColorStructs;
    using XRite.UI.Scalable;

    public class PnlEditableLABWidget : ScalablePanel
    {
        public delegate void LABChangedEvent(CIELABCOORD labValues);

        public event LABChangedEvent eLABChangedEvent;

        private readonly NumericUpDown m_numL;
        private readonly NumericUpDown m_numa;
        private readonly NumericUpDown m_numb;
        private readonly Label[] m_lblFields;
        private bool m_bSettingValues;

        public PnlEditableLABWidget()
        {
            m_numL = CreateField(0m, 100m);
            m_numa = CreateField(-128m, 128m);
            m_numb = CreateField(-128m, 128m);
            m_lblFields = new Label[] { CreateLabel("L*"), CreateLabel("a*"), CreateLabel("b*") };
            Controls.AddRange(m_lblFields);
            Controls.Add(m_numL);
            Controls.Add(m_numa);
            Controls.Add(m_numb);
            Size = new Size(300, 120);
        }

        public Color BorderColorL { get; set; }

        public Color BorderColora { get; set; }

        public Color BorderColorb { get; set; }

        public bool PaintBorderL { get; set; }

        public bool PaintBordera { get; set; }

        public bool PaintBorderb { get; set; }

        /// Shows the values without raising eLABChangedEvent.
        public void SetLabValues(CIELABCOORD labValues)
        {
            m_bSettingValues = true;
            try
            {
                m_numL.Value = Clamp(m_numL, labValues.L);
                m_numa.Value = Clamp(m_numa, labValues.a);
                m_numb.Value = Clamp(m_numb, labValues.b);
            }
            finally
            {
                m_bSettingValues = false;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_lblFields == null)
            {
                return;
            }
            NumericUpDown[] fields = new NumericUpDown[] { m_numL, m_numa, m_numb };
            int rowHeight = Math.Max(1, (ClientSize.Height - 8) / 3);
            int labelWidth = 40;
            for (int i = 0; i < fields.Length; i++)
            {
                int top = 4 + i * rowHeight;
                m_lblFields[i].Bounds = new Rectangle(4, top, labelWidth, fields[i].Height);
                fields[i].Bounds = new Rectangle(8 + labelWidth, top, Math.Max(60, ClientSize.Width - labelWidth - 16), fields[i].Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintFieldBorder(e.Graphics, m_numL, PaintBorderL, BorderColorL);
            PaintFieldBorder(e.Graphics, m_numa, PaintBordera, BorderColora);
            PaintFieldBorder(e.Graphics, m_numb, PaintBorderb, BorderColorb);
        }

        private static void PaintFieldBorder(Graphics g, Control field, bool paint, Color color)
        {
            if (paint)
            {
                using (Pen pen = new Pen(color, 2))
                {
                    Rectangle bounds = field.Bounds;
                    bounds.Inflate(2, 2);
                    g.DrawRectangle(pen, bounds);
                }
            }
        }

        private NumericUpDown CreateField(decimal minimum, decimal maximum)
        {
            NumericUpDown field = new NumericUpDown();
            field.DecimalPlaces = 2;
            field.Increment = 0.5m;
            field.Minimum = minimum;
            field.Maximum = maximum;
            field.ValueChanged += new EventHandler(OnFieldValueChanged);
            return field;
        }

        private static Label CreateLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleRight;
            return label;
        }

        private static decimal Clamp(NumericUpDown field, double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return field.Minimum;
            }
            decimal number = (decimal)Math.Round(Math.Max(-1000.0, Math.Min(1000.0, value)), 2);
            return Math.Min(field.Maximum, Math.Max(field.Minimum, number));
        }

        private void OnFieldValueChanged(object sender, EventArgs e)
        {
            if (!m_bSettingValues && eLABChangedEvent != null)
            {
                eLABChangedEvent(new CIELABCOORD((double)m_numL.Value, (double)m_numa.Value, (double)m_numb.Value));
            }
        }
    }
}
