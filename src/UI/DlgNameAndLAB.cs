/*
 * Dialog that collects a name and a CIELAB color and shows a swatch of that color. The constructor
 * subscribes to the LAB panel's change event and starts the color at L=0, a=0, b=0. Each edit
 * stores the new values and recolors the ink well through ReloadDisplayColor.
 * SetEllumObsAndDensityStatus supplies the illuminant/observer and density status that
 * GetColorData returns, so call it before reading the result. Otherwise those enum fields keep
 * their default values.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.UI;
using Util;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using XRite.Help.UI;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Form;

namespace TarTolEditor.UI
{
	/// <summary>
	/// Dialog for entering a name and LAB values.
	/// </summary>
	public class DlgNameAndLAB : DlgTemplate, INameAndColorData
	{
		private LibraryUI.NameUserControl	m_nameUserControl;
		private BtnInkWell					m_btnInkWell;
		private ScalableLabel				m_lblMeasure;
		private BtnKeyDoubleWidthGray		m_btnOK;
		private	ATSIICore.UI.PnlEditableLABWidget
											m_pnlLAB;

		private CIELABCOORD					m_labValues;
		private XRite.ColorEnumerations.EIllumObs
											m_eIllumObs;
		private XRite.ColorEnumerations.EDensityStatus
											m_eDensityStatus;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		private	bool						m_isCapricorn = false;

		public DlgNameAndLAB()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			TitleText = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("ENTER TARGET NAME");
			m_pnlLAB.eLABChangedEvent += new ATSIICore.UI.PnlEditableLABWidget.LABChangedEvent(LABChangedEvent);

			// Seeding the panel with the same zero value keeps the panel and m_labValues in
			// agreement before any edit.
			m_labValues = new CIELABCOORD(0, 0, 0);
			m_pnlLAB.SetLabValues( m_labValues );

			AdjustFormToUsersResolution();
	
			// Help related stuff
			XRite.Help.UI.HelpEvent helpEvent = ATSIICore.Help.HelpHelper.CreateHelpEvent(this.GetType(), this, "TE_PickTarget_Target.htm" );
			eOnHelpEvent += new XRite.UI.Scalable.Form.DlgTemplate.OnHelpEvent(helpEvent.DisplayHelpDialog);
		}

		/// <summary>
		/// Besides storing the settings, this redraws the swatch, because its color depends on the
		/// illuminant/observer.
		/// </summary>
		public void SetEllumObsAndDensityStatus( EIllumObs illumObs, EDensityStatus densityStatus, bool isCapricorn )
		{
			m_eIllumObs = illumObs;
			m_eDensityStatus = densityStatus;
			m_isCapricorn = isCapricorn;

			ReloadDisplayColor();
		}

		private void ReloadDisplayColor()
		{
			// The designer starts the ink well with InkWellOn false, so the swatch stays hidden
			// until the first reload.
			m_btnInkWell.InkWellOn = true;
			m_btnInkWell.InkColor = ColorUtility.GetDisplayColor( m_labValues, m_eIllumObs );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() 
		{
            ResourceManager resources = new ResourceManager(typeof(DlgNameAndLAB));

            this.m_nameUserControl = new LibraryUI.NameUserControl();
            this.m_btnInkWell = new XRite.UI.Scalable.Control.BtnInkWell();
            this.m_lblMeasure = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_btnOK = new XRite.UI.Scalable.Control.BtnKeyDoubleWidthGray();
            this.m_pnlLAB = new ATSIICore.UI.PnlEditableLABWidget();
            this.SuspendLayout();
            // 
            // m_lblClose
            // 
            this.m_lblClose.Location = ((System.Drawing.Point)(resources.GetObject("m_lblClose.Location")));
            this.m_lblClose.Name = "m_lblClose";
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = ((System.Drawing.Point)(resources.GetObject("m_btnClose.Location")));
            this.m_btnClose.Name = "m_btnClose";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_btnCancel.Location")));
            this.m_btnCancel.Name = "m_btnCancel";
            // 
            // m_lblCancel
            // 
            this.m_lblCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_lblCancel.Location")));
            this.m_lblCancel.Name = "m_lblCancel";
            // 
            // m_nameUserControl
            // 
            this.m_nameUserControl.AccessibleDescription = resources.GetString("m_nameUserControl.AccessibleDescription");
            this.m_nameUserControl.AccessibleName = resources.GetString("m_nameUserControl.AccessibleName");
            this.m_nameUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nameUserControl.Anchor")));
            this.m_nameUserControl.AutoScroll = ((bool)(resources.GetObject("m_nameUserControl.AutoScroll")));
            this.m_nameUserControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_nameUserControl.AutoScrollMargin")));
            this.m_nameUserControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_nameUserControl.AutoScrollMinSize")));
            this.m_nameUserControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            this.m_nameUserControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_nameUserControl.BackgroundImage")));
            this.m_nameUserControl.BackGroundImageSelected = null;
            this.m_nameUserControl.BackGroundImageUnSelected = null;
            this.m_nameUserControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nameUserControl.Dock")));
            this.m_nameUserControl.Enabled = ((bool)(resources.GetObject("m_nameUserControl.Enabled")));
            this.m_nameUserControl.Font = ((System.Drawing.Font)(resources.GetObject("m_nameUserControl.Font")));
            this.m_nameUserControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nameUserControl.ImeMode")));
            this.m_nameUserControl.ItemName = "";
            this.m_nameUserControl.ItemNameTextBoxEnabled = true;
            this.m_nameUserControl.Location = ((System.Drawing.Point)(resources.GetObject("m_nameUserControl.Location")));
            this.m_nameUserControl.Name = "m_nameUserControl";
            this.m_nameUserControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nameUserControl.RightToLeft")));
            this.m_nameUserControl.Selected = false;
            this.m_nameUserControl.Size = ((System.Drawing.Size)(resources.GetObject("m_nameUserControl.Size")));
            this.m_nameUserControl.TabIndex = ((int)(resources.GetObject("m_nameUserControl.TabIndex")));
            this.m_nameUserControl.Visible = ((bool)(resources.GetObject("m_nameUserControl.Visible")));
            // 
            // m_btnInkWell
            // 
            this.m_btnInkWell.AccessibleDescription = resources.GetString("m_btnInkWell.AccessibleDescription");
            this.m_btnInkWell.AccessibleName = resources.GetString("m_btnInkWell.AccessibleName");
            this.m_btnInkWell.AllowSelection = false;
            this.m_btnInkWell.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnInkWell.Anchor")));
            this.m_btnInkWell.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            this.m_btnInkWell.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnInkWell.BackgroundImage")));
            this.m_btnInkWell.ColorName = "";
            this.m_btnInkWell.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnInkWell.Dock")));
            this.m_btnInkWell.Enabled = ((bool)(resources.GetObject("m_btnInkWell.Enabled")));
            this.m_btnInkWell.Font = ((System.Drawing.Font)(resources.GetObject("m_btnInkWell.Font")));
            this.m_btnInkWell.Icon = null;
            this.m_btnInkWell.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnInkWell.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnInkWell.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnInkWell.ImeMode")));
            this.m_btnInkWell.InActive = false;
            this.m_btnInkWell.InkColor = System.Drawing.Color.White;
            this.m_btnInkWell.InkWellOn = false;
            this.m_btnInkWell.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWell.Location")));
            this.m_btnInkWell.Name = "m_btnInkWell";
            this.m_btnInkWell.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnInkWell.RightToLeft")));
            this.m_btnInkWell.Selected = false;
            this.m_btnInkWell.ShowInkWellLabel = false;
            this.m_btnInkWell.Size = ((System.Drawing.Size)(resources.GetObject("m_btnInkWell.Size")));
            this.m_btnInkWell.TabIndex = ((int)(resources.GetObject("m_btnInkWell.TabIndex")));
            this.m_btnInkWell.Text = resources.GetString("m_btnInkWell.Text");
            this.m_btnInkWell.TextCentered = ((bool)(resources.GetObject("m_btnInkWell.TextCentered")));
            this.m_btnInkWell.TextXOffset = ((int)(resources.GetObject("m_btnInkWell.TextXOffset")));
            this.m_btnInkWell.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_btnInkWell.Visible = ((bool)(resources.GetObject("m_btnInkWell.Visible")));
            this.m_btnInkWell.XRiteFontSize = ((XRite.UI.EFontSize)(6));
            this.m_btnInkWell.XRiteFontStyle = ((XRite.UI.EFontStyle)(0));
            this.m_btnInkWell.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblMeasure
            // 
            this.m_lblMeasure.AccessibleDescription = resources.GetString("m_lblMeasure.AccessibleDescription");
            this.m_lblMeasure.AccessibleName = resources.GetString("m_lblMeasure.AccessibleName");
            this.m_lblMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblMeasure.Anchor")));
            this.m_lblMeasure.AutoSize = ((bool)(resources.GetObject("m_lblMeasure.AutoSize")));
            this.m_lblMeasure.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            this.m_lblMeasure.BorderColor = System.Drawing.Color.Red;
            this.m_lblMeasure.CausesValidation = false;
            this.m_lblMeasure.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblMeasure.Dock")));
            this.m_lblMeasure.Enabled = ((bool)(resources.GetObject("m_lblMeasure.Enabled")));
            this.m_lblMeasure.Font = ((System.Drawing.Font)(resources.GetObject("m_lblMeasure.Font")));
            this.m_lblMeasure.ForeColor = System.Drawing.Color.Black;
            this.m_lblMeasure.Image = ((System.Drawing.Image)(resources.GetObject("m_lblMeasure.Image")));
            this.m_lblMeasure.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblMeasure.ImageAlign")));
            this.m_lblMeasure.ImageIndex = ((int)(resources.GetObject("m_lblMeasure.ImageIndex")));
            this.m_lblMeasure.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblMeasure.ImeMode")));
            this.m_lblMeasure.Location = ((System.Drawing.Point)(resources.GetObject("m_lblMeasure.Location")));
            this.m_lblMeasure.Name = "m_lblMeasure";
            this.m_lblMeasure.PaintBorder = false;
            this.m_lblMeasure.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblMeasure.RightToLeft")));
            this.m_lblMeasure.Size = ((System.Drawing.Size)(resources.GetObject("m_lblMeasure.Size")));
            this.m_lblMeasure.TabIndex = ((int)(resources.GetObject("m_lblMeasure.TabIndex")));
            this.m_lblMeasure.Text = resources.GetString("m_lblMeasure.Text");
            this.m_lblMeasure.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblMeasure.TextAlign")));
            this.m_lblMeasure.Visible = ((bool)(resources.GetObject("m_lblMeasure.Visible")));
            this.m_lblMeasure.XRiteFontSize = ((XRite.UI.EFontSize)(9));
            this.m_lblMeasure.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_btnOK
            // 
            this.m_btnOK.AccessibleDescription = resources.GetString("m_btnOK.AccessibleDescription");
            this.m_btnOK.AccessibleName = resources.GetString("m_btnOK.AccessibleName");
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnOK.Anchor")));
            this.m_btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            this.m_btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnOK.BackgroundImage")));
            this.m_btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnOK.Dock")));
            this.m_btnOK.Enabled = ((bool)(resources.GetObject("m_btnOK.Enabled")));
            this.m_btnOK.Font = ((System.Drawing.Font)(resources.GetObject("m_btnOK.Font")));
            this.m_btnOK.Icon = null;
            this.m_btnOK.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnOK.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnOK.ImeMode")));
            this.m_btnOK.InActive = false;
            this.m_btnOK.Location = ((System.Drawing.Point)(resources.GetObject("m_btnOK.Location")));
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnOK.RightToLeft")));
            this.m_btnOK.Selected = false;
            this.m_btnOK.Size = ((System.Drawing.Size)(resources.GetObject("m_btnOK.Size")));
            this.m_btnOK.TabIndex = ((int)(resources.GetObject("m_btnOK.TabIndex")));
            this.m_btnOK.Text = resources.GetString("m_btnOK.Text");
            this.m_btnOK.TextCentered = ((bool)(resources.GetObject("m_btnOK.TextCentered")));
            this.m_btnOK.TextXOffset = ((int)(resources.GetObject("m_btnOK.TextXOffset")));
            this.m_btnOK.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_btnOK.Visible = ((bool)(resources.GetObject("m_btnOK.Visible")));
            this.m_btnOK.XRiteFontSize = ((XRite.UI.EFontSize)(9));
            this.m_btnOK.XRiteFontStyle = ((XRite.UI.EFontStyle)(0));
            this.m_btnOK.XRiteFontType = ((XRite.UI.EFontType)(0));
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_pnlLAB
            // 
            this.m_pnlLAB.AccessibleDescription = resources.GetString("m_pnlLAB.AccessibleDescription");
            this.m_pnlLAB.AccessibleName = resources.GetString("m_pnlLAB.AccessibleName");
            this.m_pnlLAB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlLAB.Anchor")));
            this.m_pnlLAB.AutoScroll = ((bool)(resources.GetObject("m_pnlLAB.AutoScroll")));
            this.m_pnlLAB.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlLAB.AutoScrollMargin")));
            this.m_pnlLAB.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlLAB.AutoScrollMinSize")));
            this.m_pnlLAB.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            this.m_pnlLAB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlLAB.BackgroundImage")));
            this.m_pnlLAB.BackGroundImageSelected = null;
            this.m_pnlLAB.BackGroundImageUnSelected = null;
            this.m_pnlLAB.BorderColora = System.Drawing.Color.Red;
            this.m_pnlLAB.BorderColorb = System.Drawing.Color.Red;
            this.m_pnlLAB.BorderColorL = System.Drawing.Color.Red;
            this.m_pnlLAB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlLAB.Dock")));
            this.m_pnlLAB.Enabled = ((bool)(resources.GetObject("m_pnlLAB.Enabled")));
            this.m_pnlLAB.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlLAB.Font")));
            this.m_pnlLAB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlLAB.ImeMode")));
            this.m_pnlLAB.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlLAB.Location")));
            this.m_pnlLAB.Name = "m_pnlLAB";
            this.m_pnlLAB.PaintBordera = false;
            this.m_pnlLAB.PaintBorderb = false;
            this.m_pnlLAB.PaintBorderL = false;
            this.m_pnlLAB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlLAB.RightToLeft")));
            this.m_pnlLAB.Selected = false;
            this.m_pnlLAB.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlLAB.Size")));
            this.m_pnlLAB.TabIndex = ((int)(resources.GetObject("m_pnlLAB.TabIndex")));
            this.m_pnlLAB.Visible = ((bool)(resources.GetObject("m_pnlLAB.Visible")));
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelMode = true;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.CloseMode = false;
            this.Controls.Add(this.m_pnlLAB);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_nameUserControl);
            this.Controls.Add(this.m_btnInkWell);
            this.Controls.Add(this.m_lblMeasure);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DlgNameAndLAB";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowHelpButton = true;
            this.SizeOfDialog = new System.Drawing.Size(675, 536);
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.TitleText = "ENTER TARGET NAME";
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_lblCancel, 0);
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_lblClose, 0);
            this.Controls.SetChildIndex(this.m_lblMeasure, 0);
            this.Controls.SetChildIndex(this.m_btnInkWell, 0);
            this.Controls.SetChildIndex(this.m_nameUserControl, 0);
            this.Controls.SetChildIndex(this.m_btnOK, 0);
            this.Controls.SetChildIndex(this.m_pnlLAB, 0);
            this.ResumeLayout(false);

		}

		#endregion

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			// Clears the button's selected look before the dialog closes with an OK result.
			m_btnOK.Selected = false;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void LABChangedEvent( CIELABCOORD labValues )
		{
			// The panel's values replace the stored ones, so GetColorData always reflects the
			// latest edit.
			m_labValues = labValues;
			ReloadDisplayColor();
		}

		public ColorData GetColorData()
		{
			// Each call builds a new ColorData from the current LAB values and the stored
			// settings.
			return new ColorData( m_labValues, m_eIllumObs, m_eDensityStatus );
		}

		public LibraryUI.INameUserControl NameUserControl
		{
			get
			{
				return m_nameUserControl;
			}
		}

		public void FireEditBoxClick()
		{
			m_nameUserControl.FireEditBoxClick();
		}

		#region INameAndColorData Members

		/// <summary>
		/// Forwards subscriptions made through INameAndColorData to the form's own Load event.
		/// </summary>
		event System.EventHandler INameAndColorData.Load
		{
			add
			{
				this.Load += value;
			}

			remove
			{
				this.Load -= value;
			}
		}

		#endregion
	}
}
