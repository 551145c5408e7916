// Stand-in for XRite.UI.Scalable.Control.CtrlScalableListBox (and XRite.UI.Enums.EListBoxItemType) of the host framework: a titled list of names or of colours (swatch and name) that reports the item the user picks.
namespace XRite.UI.Enums
{
    public enum EListBoxItemType
    {
        NAME_ONLY
    }
}

namespace XRite.UI.Scalable.Control
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XRite.ColorContainer;
    using XRite.UI.Enums;
    using XRite.UI.Scalable;

    public class CtrlScalableListBox : ScalablePanel
    {
        public delegate void ListBoxItemSelectedDelegate(object sender, EventArgs e);

        public event ListBoxItemSelectedDelegate ListBoxItemSelected;

        private readonly Label m_lblTitle;
        private readonly ListBox m_listBox;
        private bool m_bSelectionRaised;

        public CtrlScalableListBox()
        {
            m_lblTitle = new Label();
            m_lblTitle.Dock = DockStyle.Top;
            m_lblTitle.Height = 24;
            m_lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            m_lblTitle.Font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold);
            m_listBox = new ListBox();
            m_listBox.Dock = DockStyle.Fill;
            m_listBox.IntegralHeight = false;
            m_listBox.DrawMode = DrawMode.OwnerDrawFixed;
            m_listBox.ItemHeight = 24;
            m_listBox.DrawItem += new DrawItemEventHandler(OnDrawItem);
            m_listBox.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            m_listBox.MouseDown += new MouseEventHandler(OnListMouseDown);
            m_listBox.MouseClick += new MouseEventHandler(OnListMouseClick);
            Controls.Add(m_listBox);
            Controls.Add(m_lblTitle);
            Size = new Size(300, 240);
        }

        public string ListBoxTitle
        {
            get { return m_lblTitle.Text; }
            set { m_lblTitle.Text = value; }
        }

        public Point FindComponentsLocation { get; set; }

        public Point PageComponentsLocation { get; set; }

        public bool UseFindButton { get; set; }

        public void AddItem(IColorContainer colorContainer)
        {
            m_listBox.Items.Add(new ListItem(colorContainer));
        }

        public void AddItems(IColorContainer[] colorContainers)
        {
            m_listBox.BeginUpdate();
            foreach (IColorContainer colorContainer in colorContainers)
            {
                m_listBox.Items.Add(new ListItem(colorContainer));
            }
            m_listBox.EndUpdate();
        }

        public void AddItems(string[] names, EListBoxItemType itemType)
        {
            m_listBox.BeginUpdate();
            foreach (string name in names)
            {
                m_listBox.Items.Add(new ListItem(name));
            }
            m_listBox.EndUpdate();
        }

        public void RemoveAllItems()
        {
            m_listBox.Items.Clear();
        }

        /// Selects the item as if the user had picked it (ListBoxItemSelected is raised).
        public void SelectListBoxIndex(int index)
        {
            if (m_listBox.SelectedIndex == index)
            {
                RaiseItemSelected();
            }
            else
            {
                m_listBox.SelectedIndex = index;
            }
        }

        public int GetSelectedIndex()
        {
            return m_listBox.SelectedIndex;
        }

        private void RaiseItemSelected()
        {
            m_bSelectionRaised = true;
            if (ListBoxItemSelected != null)
            {
                ListBoxItemSelected(this, EventArgs.Empty);
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_listBox.SelectedIndex >= 0)
            {
                RaiseItemSelected();
            }
        }

        private void OnListMouseDown(object sender, MouseEventArgs e)
        {
            m_bSelectionRaised = false;
        }

        // A click on the item that is already selected picks it again (a dialog may need the same colour twice).
        private void OnListMouseClick(object sender, MouseEventArgs e)
        {
            int index = m_listBox.IndexFromPoint(e.Location);
            if (!m_bSelectionRaised && index >= 0 && index == m_listBox.SelectedIndex)
            {
                RaiseItemSelected();
            }
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= m_listBox.Items.Count)
            {
                return;
            }
            ListItem item = (ListItem)m_listBox.Items[e.Index];
            Rectangle bounds = e.Bounds;
            int textLeft = bounds.X + 4;
            if (item.ColorContainer != null)
            {
                Rectangle swatch = new Rectangle(bounds.X + 4, bounds.Y + 3, bounds.Height * 3 / 2, bounds.Height - 6);
                using (Brush brush = new SolidBrush(item.GetSwatchColor()))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.DimGray, swatch);
                textLeft = swatch.Right + 8;
            }
            Rectangle textBounds = new Rectangle(textLeft, bounds.Y, bounds.Right - textLeft, bounds.Height);
            TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, textBounds, e.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }

        private sealed class ListItem
        {
            public readonly IColorContainer ColorContainer;
            private readonly string m_strName;

            public ListItem(string name)
            {
                m_strName = name ?? string.Empty;
            }

            public ListItem(IColorContainer colorContainer)
            {
                ColorContainer = colorContainer;
                m_strName = colorContainer == null ? string.Empty : (colorContainer.ColorName ?? string.Empty);
            }

            public Color GetSwatchColor()
            {
                Color color = ColorContainer.GetColor();
                return Color.FromArgb(255, color);
            }

            public override string ToString()
            {
                return m_strName;
            }
        }
    }
}
