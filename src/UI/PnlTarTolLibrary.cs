/*
 * Panel holding a list box of library names, a list box of color containers, an editor button
 * panel and a current-selection panel. Most public members pass straight through to the button
 * panel, setting each button's enabled, visible or selected state. The reload methods clear a list
 * and refill it from an ArrayList, selecting an index only when it lies inside the list. Choosing
 * a library raises eLibrarySelectedEvent with its index, while choosing a color fires the button
 * panel's LibraryEventHandler with the color index.
 */
namespace TarTolEditor.UI
{
    using LibraryUI;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using XRite.ColorContainer;
    using XRite.UI.Enums;
    using XRite.UI.Scalable;
    using XRite.UI.Scalable.Control;
    using XRite.UI.Scalable.Control.Editor;

    public class PnlTarTolLibrary : ScalablePanel, ILibraryUserControl
    {
        /// <summary>
        /// Holds library names as NAME_ONLY items, and its selection raises eLibrarySelectedEvent.
        /// </summary>
        private CtrlScalableListBox m_ctrlListBoxLibrary;
        /// <summary>
        /// Holds IColorContainer items, and its selection goes to the button panel's
        /// LibraryEventHandler rather than to an event of this panel.
        /// </summary>
        private CtrlScalableListBox m_ctrlListBoxColors;
        private PnlEditorsCurrentSelection m_pnlEditorsCurrentSelection;
        /// <summary>
        /// Receives every Enabled, Visible and Selected setter below and supplies
        /// GetLibraryEventHandler.
        /// </summary>
        private PnlEditorButtons m_pnlEditorButtons;

        /// <summary>
        /// Raised with the library list's selected index, and only when a handler is attached.
        /// </summary>
        public event LibrarySelectedEventHandler eLibrarySelectedEvent;

        public PnlTarTolLibrary()
        {
            // Must run first because it creates the list boxes, and the titles it sets are then
            // replaced by the resource bundle strings below.
            this.InitializeComponent();
            this.m_ctrlListBoxColors.ListBoxTitle = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("TARGET COLOR");
            this.m_ctrlListBoxLibrary.ListBoxTitle = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("TARGET LIBRARY");
        }

        public virtual void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber)
        {
            this.m_pnlEditorsCurrentSelection.SetItemSelectionNumber(iCurrentNumber, iTotalNumber);
        }

        /// <summary>
        /// The Enabled, Visible and Selected properties are write-only, and each forwards its value
        /// to the same-named property of m_pnlEditorButtons.
        /// </summary>
        public virtual bool DuplicateEnabled
        {
            set
            {
                this.m_pnlEditorButtons.DuplicateEnabled = value;
            }
        }

        public virtual bool CreateEnabled
        {
            set
            {
                this.m_pnlEditorButtons.CreateEnabled = value;
            }
        }

        public virtual bool DeleteEnabled
        {
            set
            {
                this.m_pnlEditorButtons.DeleteEnabled = value;
            }
        }

        public virtual bool EditEnabled
        {
            set
            {
                this.m_pnlEditorButtons.EditEnabled = value;
            }
        }

        public virtual bool ImportEnabled
        {
            set
            {
                this.m_pnlEditorButtons.ImportEnabled = value;
            }
        }

        public virtual bool RenameEnabled
        {
            set
            {
                this.m_pnlEditorButtons.RenameEnabled = value;
            }
        }

        public virtual bool ExportEnabled
        {
            set
            {
                this.m_pnlEditorButtons.ExportEnabled = value;
            }
        }

        public virtual bool ReportEnabled
        {
            set
            {
                this.m_pnlEditorButtons.ReportEnabled = value;
            }
        }

        public virtual bool DuplicateVisible
        {
            set
            {
                this.m_pnlEditorButtons.DuplicateVisible = value;
            }
        }

        public virtual bool CreateVisible
        {
            set
            {
                this.m_pnlEditorButtons.CreateVisible = value;
            }
        }

        public virtual bool DeleteVisible
        {
            set
            {
                this.m_pnlEditorButtons.DeleteVisible = value;
            }
        }

        public virtual bool EditVisible
        {
            set
            {
                this.m_pnlEditorButtons.EditVisible = value;
            }
        }

        public virtual bool ImportVisible
        {
            set
            {
                this.m_pnlEditorButtons.ImportVisible = value;
            }
        }

        public virtual bool RenameVisible
        {
            set
            {
                this.m_pnlEditorButtons.RenameVisible = value;
            }
        }

        public virtual bool ExportVisible
        {
            set
            {
                this.m_pnlEditorButtons.ExportVisible = value;
            }
        }

        public virtual bool ReportVisible
        {
            set
            {
                this.m_pnlEditorButtons.ReportVisible = value;
            }
        }

        /// <summary>
        /// Unlike the Enabled and Visible setters, the Selected setters are not virtual, so a
        /// subclass cannot override them.
        /// </summary>
        public bool DuplicateSelected
        {
            set
            {
                this.m_pnlEditorButtons.DuplicateSelected = value;
            }
        }

        public bool CreateSelected
        {
            set
            {
                this.m_pnlEditorButtons.CreateSelected = value;
            }
        }

        public bool DeleteSelected
        {
            set
            {
                this.m_pnlEditorButtons.DeleteSelected = value;
            }
        }

        public bool EditSelected
        {
            set
            {
                this.m_pnlEditorButtons.EditSelected = value;
            }
        }

        public bool ImportSelected
        {
            set
            {
                this.m_pnlEditorButtons.ImportSelected = value;
            }
        }

        public bool RenameSelected
        {
            set
            {
                this.m_pnlEditorButtons.RenameSelected = value;
            }
        }

        public bool ExportSelected
        {
            set
            {
                this.m_pnlEditorButtons.ExportSelected = value;
            }
        }

        public bool ReportSelected
        {
            set
            {
                this.m_pnlEditorButtons.ReportSelected = value;
            }
        }

        /// <summary>
        /// Returns the button panel's handler, which ColorsScalableListBoxSelected also uses to
        /// report color selections.
        /// </summary>
        public LibraryEventHandler GetLibraryEventHandler()
        {
            return this.m_pnlEditorButtons.GetLibraryEventHandler();
        }

        public virtual void ReloadLibrarySelectionList(ArrayList list)
        {
            // Defaults the selection to the first entry, so an empty list ends up with nothing
            // selected because 0 is not below a Count of 0.
            this.ReloadLibrarySelectionList(list, 0);
        }

        public virtual void ReloadLibrarySelectionList(ArrayList list, int iIndexToSelect)
        {
            this.m_ctrlListBoxLibrary.RemoveAllItems();
            // Every element must be a string or null, since ArrayList.ToArray(typeof(string))
            // throws InvalidCastException for any other element.
            this.m_ctrlListBoxLibrary.AddItems((string[]) list.ToArray(typeof(string)), EListBoxItemType.NAME_ONLY);
            // An out-of-range index skips selection instead of failing: with 3 names, an index of
            // -1 or 3 leaves the list unselected, while 0 through 2 select.
            if ((iIndexToSelect > -1) && (iIndexToSelect < list.Count))
            {
                this.m_ctrlListBoxLibrary.SelectListBoxIndex(iIndexToSelect);
            }
        }

        public virtual void ReloadSelectionList(ArrayList list, int iIndexToSelect)
        {
            this.ClearSelectionList();
            // Every element must be an IColorContainer for this cast to succeed, and the bounds
            // check after it works as for the library list.
            this.m_ctrlListBoxColors.AddItems((IColorContainer[]) list.ToArray(typeof(IColorContainer)));
            if ((iIndexToSelect > -1) && (iIndexToSelect < list.Count))
            {
                this.m_ctrlListBoxColors.SelectListBoxIndex(iIndexToSelect);
            }
        }

        public virtual void ClearSelectionList()
        {
            this.m_ctrlListBoxColors.RemoveAllItems();
        }

        /// <summary>
        /// Builds the four child controls between SuspendLayout and ResumeLayout(false). Most
        /// properties come from the ResourceManager for PnlTarTolLibrary, so each cast assumes the
        /// resource holds that type. Back colors, the null selected and unselected images, the list
        /// titles and the find and page component locations are set in code. It hooks both list
        /// boxes' ListBoxItemSelected events to the handlers below. It adds the children in the
        /// order selection panel, colors, library, buttons, and that order sets their z-order and
        /// how docking is laid out.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(PnlTarTolLibrary));
            this.m_pnlEditorButtons = new PnlEditorButtons();
            this.m_ctrlListBoxLibrary = new CtrlScalableListBox();
            this.m_ctrlListBoxColors = new CtrlScalableListBox();
            this.m_pnlEditorsCurrentSelection = new PnlEditorsCurrentSelection();
            base.SuspendLayout();
            this.m_pnlEditorButtons.AccessibleDescription = manager.GetString("m_pnlEditorButtons.AccessibleDescription");
            this.m_pnlEditorButtons.AccessibleName = manager.GetString("m_pnlEditorButtons.AccessibleName");
            this.m_pnlEditorButtons.Anchor = (AnchorStyles) manager.GetObject("m_pnlEditorButtons.Anchor");
            this.m_pnlEditorButtons.AutoScroll = (bool) manager.GetObject("m_pnlEditorButtons.AutoScroll");
            this.m_pnlEditorButtons.AutoScrollMargin = (Size) manager.GetObject("m_pnlEditorButtons.AutoScrollMargin");
            this.m_pnlEditorButtons.AutoScrollMinSize = (Size) manager.GetObject("m_pnlEditorButtons.AutoScrollMinSize");
            this.m_pnlEditorButtons.BackColor = Color.FromArgb(0xcd, 0xcd, 0xcd);
            this.m_pnlEditorButtons.BackgroundImage = (Image) manager.GetObject("m_pnlEditorButtons.BackgroundImage");
            this.m_pnlEditorButtons.BackGroundImageSelected = null;
            this.m_pnlEditorButtons.BackGroundImageUnSelected = null;
            this.m_pnlEditorButtons.Dock = (DockStyle) manager.GetObject("m_pnlEditorButtons.Dock");
            this.m_pnlEditorButtons.Enabled = (bool) manager.GetObject("m_pnlEditorButtons.Enabled");
            this.m_pnlEditorButtons.Font = (Font) manager.GetObject("m_pnlEditorButtons.Font");
            this.m_pnlEditorButtons.ImeMode = (ImeMode) manager.GetObject("m_pnlEditorButtons.ImeMode");
            this.m_pnlEditorButtons.Location = (Point) manager.GetObject("m_pnlEditorButtons.Location");
            this.m_pnlEditorButtons.Name = "m_pnlEditorButtons";
            this.m_pnlEditorButtons.RightToLeft = (RightToLeft) manager.GetObject("m_pnlEditorButtons.RightToLeft");
            this.m_pnlEditorButtons.Selected = false;
            this.m_pnlEditorButtons.Size = (Size) manager.GetObject("m_pnlEditorButtons.Size");
            this.m_pnlEditorButtons.TabIndex = (int) manager.GetObject("m_pnlEditorButtons.TabIndex");
            this.m_pnlEditorButtons.Visible = (bool) manager.GetObject("m_pnlEditorButtons.Visible");
            this.m_ctrlListBoxLibrary.AccessibleDescription = manager.GetString("m_ctrlListBoxLibrary.AccessibleDescription");
            this.m_ctrlListBoxLibrary.AccessibleName = manager.GetString("m_ctrlListBoxLibrary.AccessibleName");
            this.m_ctrlListBoxLibrary.Anchor = (AnchorStyles) manager.GetObject("m_ctrlListBoxLibrary.Anchor");
            this.m_ctrlListBoxLibrary.AutoScroll = (bool) manager.GetObject("m_ctrlListBoxLibrary.AutoScroll");
            this.m_ctrlListBoxLibrary.AutoScrollMargin = (Size) manager.GetObject("m_ctrlListBoxLibrary.AutoScrollMargin");
            this.m_ctrlListBoxLibrary.AutoScrollMinSize = (Size) manager.GetObject("m_ctrlListBoxLibrary.AutoScrollMinSize");
            this.m_ctrlListBoxLibrary.BackColor = Color.FromArgb(0xcd, 0xcd, 0xcd);
            this.m_ctrlListBoxLibrary.BackgroundImage = (Image) manager.GetObject("m_ctrlListBoxLibrary.BackgroundImage");
            this.m_ctrlListBoxLibrary.BackGroundImageSelected = null;
            this.m_ctrlListBoxLibrary.BackGroundImageUnSelected = null;
            this.m_ctrlListBoxLibrary.Dock = (DockStyle) manager.GetObject("m_ctrlListBoxLibrary.Dock");
            this.m_ctrlListBoxLibrary.Enabled = (bool) manager.GetObject("m_ctrlListBoxLibrary.Enabled");
            this.m_ctrlListBoxLibrary.FindComponentsLocation = new Point(0x160, 0x23);
            this.m_ctrlListBoxLibrary.Font = (Font) manager.GetObject("m_ctrlListBoxLibrary.Font");
            this.m_ctrlListBoxLibrary.ImeMode = (ImeMode) manager.GetObject("m_ctrlListBoxLibrary.ImeMode");
            this.m_ctrlListBoxLibrary.ListBoxTitle = "TARGET LIBRARY";
            this.m_ctrlListBoxLibrary.Location = (Point) manager.GetObject("m_ctrlListBoxLibrary.Location");
            this.m_ctrlListBoxLibrary.Name = "m_ctrlListBoxLibrary";
            this.m_ctrlListBoxLibrary.PageComponentsLocation = new Point(0x160, 0x92);
            this.m_ctrlListBoxLibrary.RightToLeft = (RightToLeft) manager.GetObject("m_ctrlListBoxLibrary.RightToLeft");
            this.m_ctrlListBoxLibrary.Selected = false;
            this.m_ctrlListBoxLibrary.Size = (Size) manager.GetObject("m_ctrlListBoxLibrary.Size");
            this.m_ctrlListBoxLibrary.TabIndex = (int) manager.GetObject("m_ctrlListBoxLibrary.TabIndex");
            this.m_ctrlListBoxLibrary.Visible = (bool) manager.GetObject("m_ctrlListBoxLibrary.Visible");
            this.m_ctrlListBoxLibrary.ListBoxItemSelected += new CtrlScalableListBox.ListBoxItemSelectedDelegate(this.LibraryScalableListBoxSelected);
            this.m_ctrlListBoxColors.AccessibleDescription = manager.GetString("m_ctrlListBoxColors.AccessibleDescription");
            this.m_ctrlListBoxColors.AccessibleName = manager.GetString("m_ctrlListBoxColors.AccessibleName");
            this.m_ctrlListBoxColors.Anchor = (AnchorStyles) manager.GetObject("m_ctrlListBoxColors.Anchor");
            this.m_ctrlListBoxColors.AutoScroll = (bool) manager.GetObject("m_ctrlListBoxColors.AutoScroll");
            this.m_ctrlListBoxColors.AutoScrollMargin = (Size) manager.GetObject("m_ctrlListBoxColors.AutoScrollMargin");
            this.m_ctrlListBoxColors.AutoScrollMinSize = (Size) manager.GetObject("m_ctrlListBoxColors.AutoScrollMinSize");
            this.m_ctrlListBoxColors.BackColor = Color.FromArgb(0xcd, 0xcd, 0xcd);
            this.m_ctrlListBoxColors.BackgroundImage = (Image) manager.GetObject("m_ctrlListBoxColors.BackgroundImage");
            this.m_ctrlListBoxColors.BackGroundImageSelected = null;
            this.m_ctrlListBoxColors.BackGroundImageUnSelected = null;
            this.m_ctrlListBoxColors.Dock = (DockStyle) manager.GetObject("m_ctrlListBoxColors.Dock");
            this.m_ctrlListBoxColors.Enabled = (bool) manager.GetObject("m_ctrlListBoxColors.Enabled");
            this.m_ctrlListBoxColors.FindComponentsLocation = new Point(0x160, 0x23);
            this.m_ctrlListBoxColors.Font = (Font) manager.GetObject("m_ctrlListBoxColors.Font");
            this.m_ctrlListBoxColors.ImeMode = (ImeMode) manager.GetObject("m_ctrlListBoxColors.ImeMode");
            this.m_ctrlListBoxColors.ListBoxTitle = "TARGET NAME";
            this.m_ctrlListBoxColors.Location = (Point) manager.GetObject("m_ctrlListBoxColors.Location");
            this.m_ctrlListBoxColors.Name = "m_ctrlListBoxColors";
            this.m_ctrlListBoxColors.PageComponentsLocation = new Point(0x160, 0x92);
            this.m_ctrlListBoxColors.RightToLeft = (RightToLeft) manager.GetObject("m_ctrlListBoxColors.RightToLeft");
            this.m_ctrlListBoxColors.Selected = false;
            this.m_ctrlListBoxColors.Size = (Size) manager.GetObject("m_ctrlListBoxColors.Size");
            this.m_ctrlListBoxColors.TabIndex = (int) manager.GetObject("m_ctrlListBoxColors.TabIndex");
            this.m_ctrlListBoxColors.Visible = (bool) manager.GetObject("m_ctrlListBoxColors.Visible");
            this.m_ctrlListBoxColors.ListBoxItemSelected += new CtrlScalableListBox.ListBoxItemSelectedDelegate(this.ColorsScalableListBoxSelected);
            this.m_pnlEditorsCurrentSelection.AccessibleDescription = manager.GetString("m_pnlEditorsCurrentSelection.AccessibleDescription");
            this.m_pnlEditorsCurrentSelection.AccessibleName = manager.GetString("m_pnlEditorsCurrentSelection.AccessibleName");
            this.m_pnlEditorsCurrentSelection.Anchor = (AnchorStyles) manager.GetObject("m_pnlEditorsCurrentSelection.Anchor");
            this.m_pnlEditorsCurrentSelection.AutoScroll = (bool) manager.GetObject("m_pnlEditorsCurrentSelection.AutoScroll");
            this.m_pnlEditorsCurrentSelection.AutoScrollMargin = (Size) manager.GetObject("m_pnlEditorsCurrentSelection.AutoScrollMargin");
            this.m_pnlEditorsCurrentSelection.AutoScrollMinSize = (Size) manager.GetObject("m_pnlEditorsCurrentSelection.AutoScrollMinSize");
            this.m_pnlEditorsCurrentSelection.BackColor = Color.FromArgb(0xcd, 0xcd, 0xcd);
            this.m_pnlEditorsCurrentSelection.BackgroundImage = (Image) manager.GetObject("m_pnlEditorsCurrentSelection.BackgroundImage");
            this.m_pnlEditorsCurrentSelection.BackGroundImageSelected = null;
            this.m_pnlEditorsCurrentSelection.BackGroundImageUnSelected = null;
            this.m_pnlEditorsCurrentSelection.Dock = (DockStyle) manager.GetObject("m_pnlEditorsCurrentSelection.Dock");
            this.m_pnlEditorsCurrentSelection.Enabled = (bool) manager.GetObject("m_pnlEditorsCurrentSelection.Enabled");
            this.m_pnlEditorsCurrentSelection.Font = (Font) manager.GetObject("m_pnlEditorsCurrentSelection.Font");
            this.m_pnlEditorsCurrentSelection.ImeMode = (ImeMode) manager.GetObject("m_pnlEditorsCurrentSelection.ImeMode");
            this.m_pnlEditorsCurrentSelection.Location = (Point) manager.GetObject("m_pnlEditorsCurrentSelection.Location");
            this.m_pnlEditorsCurrentSelection.Name = "m_pnlEditorsCurrentSelection";
            this.m_pnlEditorsCurrentSelection.RightToLeft = (RightToLeft) manager.GetObject("m_pnlEditorsCurrentSelection.RightToLeft");
            this.m_pnlEditorsCurrentSelection.Selected = false;
            this.m_pnlEditorsCurrentSelection.Size = (Size) manager.GetObject("m_pnlEditorsCurrentSelection.Size");
            this.m_pnlEditorsCurrentSelection.TabIndex = (int) manager.GetObject("m_pnlEditorsCurrentSelection.TabIndex");
            this.m_pnlEditorsCurrentSelection.Visible = (bool) manager.GetObject("m_pnlEditorsCurrentSelection.Visible");
            base.AccessibleDescription = manager.GetString("$this.AccessibleDescription");
            base.AccessibleName = manager.GetString("$this.AccessibleName");
            this.AutoScroll = (bool) manager.GetObject("$this.AutoScroll");
            base.AutoScrollMargin = (Size) manager.GetObject("$this.AutoScrollMargin");
            base.AutoScrollMinSize = (Size) manager.GetObject("$this.AutoScrollMinSize");
            this.BackColor = Color.FromArgb(0xcd, 0xcd, 0xcd);
            this.BackgroundImage = (Image) manager.GetObject("$this.BackgroundImage");
            base.Controls.Add(this.m_pnlEditorsCurrentSelection);
            base.Controls.Add(this.m_ctrlListBoxColors);
            base.Controls.Add(this.m_ctrlListBoxLibrary);
            base.Controls.Add(this.m_pnlEditorButtons);
            base.Enabled = (bool) manager.GetObject("$this.Enabled");
            this.Font = (Font) manager.GetObject("$this.Font");
            base.ImeMode = (ImeMode) manager.GetObject("$this.ImeMode");
            base.Location = (Point) manager.GetObject("$this.Location");
            base.Name = "PnlTarTolLibrary";
            this.RightToLeft = (RightToLeft) manager.GetObject("$this.RightToLeft");
            base.Size = (Size) manager.GetObject("$this.Size");
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Reports the library list's current index to subscribers, and the selection is dropped
        /// when nobody has subscribed.
        /// </summary>
        private void LibraryScalableListBoxSelected(object sender, EventArgs e)
        {
            if (this.eLibrarySelectedEvent != null)
            {
                this.eLibrarySelectedEvent(this.m_ctrlListBoxLibrary.GetSelectedIndex());
            }
        }

        /// <summary>
        /// Sends color selections through the button panel's handler, so listeners on that handler
        /// learn the chosen color index.
        /// </summary>
        private void ColorsScalableListBoxSelected(object sender, EventArgs e)
        {
            this.GetLibraryEventHandler().FireSelectedEvent(this.m_ctrlListBoxColors.GetSelectedIndex());
        }

        /// <summary>
        /// Receives the index chosen in the library list.
        /// </summary>
        public delegate void LibrarySelectedEventHandler(int index);
    }
}
