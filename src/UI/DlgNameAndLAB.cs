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

			m_labValues = new CIELABCOORD(0, 0, 0);
			m_pnlLAB.SetLabValues( m_labValues );

			AdjustFormToUsersResolution();
	
			// Help related stuff
			XRite.Help.UI.HelpEvent helpEvent = ATSIICore.Help.HelpHelper.CreateHelpEvent(this.GetType(), this, "TE_PickTarget_Target.htm" );
			eOnHelpEvent += new XRite.UI.Scalable.Form.DlgTemplate.OnHelpEvent(helpEvent.DisplayHelpDialog);
		}

		public void SetEllumObsAndDensityStatus( EIllumObs illumObs, EDensityStatus densityStatus, bool isCapricorn )
		{
			m_eIllumObs = illumObs;
			m_eDensityStatus = densityStatus;
			m_isCapricorn = isCapricorn;

			ReloadDisplayColor();
		}

		private void ReloadDisplayColor()
		{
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
            ((System.Windows.Forms.Control)(this)).SuspendLayout();
            // 
            // m_lblClose
            // 
            ((System.Windows.Forms.Control)(this.m_lblClose)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblClose.Location")));
            ((System.Windows.Forms.Control)(this.m_lblClose)).Name = ("m_lblClose");
            // 
            // m_btnClose
            // 
            ((System.Windows.Forms.Control)(this.m_btnClose)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnClose.Location")));
            ((System.Windows.Forms.Control)(this.m_btnClose)).Name = ("m_btnClose");
            // 
            // m_btnCancel
            // 
            ((System.Windows.Forms.Control)(this.m_btnCancel)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnCancel.Location")));
            ((System.Windows.Forms.Control)(this.m_btnCancel)).Name = ("m_btnCancel");
            // 
            // m_lblCancel
            // 
            ((System.Windows.Forms.Control)(this.m_lblCancel)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblCancel.Location")));
            ((System.Windows.Forms.Control)(this.m_lblCancel)).Name = ("m_lblCancel");
            // 
            // m_nameUserControl
            // 
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).AccessibleDescription = ((string)(resources.GetString("m_nameUserControl.AccessibleDescription")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).AccessibleName = ((string)(resources.GetString("m_nameUserControl.AccessibleName")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nameUserControl.Anchor")));
            ((System.Windows.Forms.ScrollableControl)(this.m_nameUserControl)).AutoScroll = ((bool)(resources.GetObject("m_nameUserControl.AutoScroll")));
            ((System.Windows.Forms.ScrollableControl)(this.m_nameUserControl)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_nameUserControl.AutoScrollMargin")));
            ((System.Windows.Forms.ScrollableControl)(this.m_nameUserControl)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_nameUserControl.AutoScrollMinSize")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_nameUserControl.BackgroundImage")));
            this.m_nameUserControl.BackGroundImageSelected = null;
            this.m_nameUserControl.BackGroundImageUnSelected = null;
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nameUserControl.Dock")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Enabled = ((bool)(resources.GetObject("m_nameUserControl.Enabled")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Font = ((System.Drawing.Font)(resources.GetObject("m_nameUserControl.Font")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nameUserControl.ImeMode")));
            this.m_nameUserControl.ItemName = "";
            this.m_nameUserControl.ItemNameTextBoxEnabled = true;
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Location = ((System.Drawing.Point)(resources.GetObject("m_nameUserControl.Location")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Name = ("m_nameUserControl");
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nameUserControl.RightToLeft")));
            this.m_nameUserControl.Selected = false;
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Size = ((System.Drawing.Size)(resources.GetObject("m_nameUserControl.Size")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).TabIndex = ((int)(resources.GetObject("m_nameUserControl.TabIndex")));
            ((System.Windows.Forms.Control)(this.m_nameUserControl)).Visible = ((bool)(resources.GetObject("m_nameUserControl.Visible")));
            // 
            // m_btnInkWell
            // 
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).AccessibleDescription = ((string)(resources.GetString("m_btnInkWell.AccessibleDescription")));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).AccessibleName = ((string)(resources.GetString("m_btnInkWell.AccessibleName")));
            this.m_btnInkWell.AllowSelection = false;
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnInkWell.Anchor")));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnInkWell.BackgroundImage")));
            this.m_btnInkWell.ColorName = "";
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnInkWell.Dock")));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Enabled = ((bool)(resources.GetObject("m_btnInkWell.Enabled")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).Font = ((System.Drawing.Font)(resources.GetObject("m_btnInkWell.Font")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).Icon = null;
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).IconLocation = new System.Drawing.Point(0, 0);
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).IconSize = new System.Drawing.Size(0, 0);
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnInkWell.ImeMode")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).InActive = false;
            this.m_btnInkWell.InkColor = System.Drawing.Color.White;
            this.m_btnInkWell.InkWellOn = false;
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWell.Location")));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Name = ("m_btnInkWell");
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnInkWell.RightToLeft")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).Selected = false;
            this.m_btnInkWell.ShowInkWellLabel = false;
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Size = ((System.Drawing.Size)(resources.GetObject("m_btnInkWell.Size")));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).TabIndex = ((int)(resources.GetObject("m_btnInkWell.TabIndex")));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Text = ((string)(resources.GetString("m_btnInkWell.Text")));
            ((XRite.UI.Scalable.Control.ScalableControl)(this.m_btnInkWell)).TextCentered = ((bool)(resources.GetObject("m_btnInkWell.TextCentered")));
            ((XRite.UI.Scalable.Control.ScalableControl)(this.m_btnInkWell)).TextXOffset = ((int)(resources.GetObject("m_btnInkWell.TextXOffset")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
            ((System.Windows.Forms.Control)(this.m_btnInkWell)).Visible = ((bool)(resources.GetObject("m_btnInkWell.Visible")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).XRiteFontSize = ((XRite.UI.EFontSize)(6));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).XRiteFontStyle = ((XRite.UI.EFontStyle)(0));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell)).XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblMeasure
            // 
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).AccessibleDescription = ((string)(resources.GetString("m_lblMeasure.AccessibleDescription")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).AccessibleName = ((string)(resources.GetString("m_lblMeasure.AccessibleName")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblMeasure.Anchor")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).AutoSize = ((bool)(resources.GetObject("m_lblMeasure.AutoSize")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            this.m_lblMeasure.BorderColor = System.Drawing.Color.Red;
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).CausesValidation = false;
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblMeasure.Dock")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Enabled = ((bool)(resources.GetObject("m_lblMeasure.Enabled")));
            this.m_lblMeasure.Font = ((System.Drawing.Font)(resources.GetObject("m_lblMeasure.Font")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).ForeColor = System.Drawing.Color.Black;
            ((System.Windows.Forms.Label)(this.m_lblMeasure)).Image = ((System.Drawing.Image)(resources.GetObject("m_lblMeasure.Image")));
            ((System.Windows.Forms.Label)(this.m_lblMeasure)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblMeasure.ImageAlign")));
            ((System.Windows.Forms.Label)(this.m_lblMeasure)).ImageIndex = ((int)(resources.GetObject("m_lblMeasure.ImageIndex")));
            ((System.Windows.Forms.Label)(this.m_lblMeasure)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblMeasure.ImeMode")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblMeasure.Location")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Name = ("m_lblMeasure");
            this.m_lblMeasure.PaintBorder = false;
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblMeasure.RightToLeft")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Size = ((System.Drawing.Size)(resources.GetObject("m_lblMeasure.Size")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).TabIndex = ((int)(resources.GetObject("m_lblMeasure.TabIndex")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Text = ((string)(resources.GetString("m_lblMeasure.Text")));
            ((System.Windows.Forms.Label)(this.m_lblMeasure)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblMeasure.TextAlign")));
            ((System.Windows.Forms.Control)(this.m_lblMeasure)).Visible = ((bool)(resources.GetObject("m_lblMeasure.Visible")));
            this.m_lblMeasure.XRiteFontSize = ((XRite.UI.EFontSize)(9));
            this.m_lblMeasure.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_btnOK
            // 
            ((System.Windows.Forms.Control)(this.m_btnOK)).AccessibleDescription = ((string)(resources.GetString("m_btnOK.AccessibleDescription")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).AccessibleName = ((string)(resources.GetString("m_btnOK.AccessibleName")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnOK.Anchor")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            ((System.Windows.Forms.Control)(this.m_btnOK)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnOK.BackgroundImage")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnOK.Dock")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).Enabled = ((bool)(resources.GetObject("m_btnOK.Enabled")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).Font = ((System.Drawing.Font)(resources.GetObject("m_btnOK.Font")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).Icon = null;
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).IconLocation = new System.Drawing.Point(0, 0);
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).IconSize = new System.Drawing.Size(0, 0);
            ((System.Windows.Forms.Control)(this.m_btnOK)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnOK.ImeMode")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).InActive = false;
            ((System.Windows.Forms.Control)(this.m_btnOK)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnOK.Location")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).Name = ("m_btnOK");
            ((System.Windows.Forms.Control)(this.m_btnOK)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnOK.RightToLeft")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).Selected = false;
            ((System.Windows.Forms.Control)(this.m_btnOK)).Size = ((System.Drawing.Size)(resources.GetObject("m_btnOK.Size")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).TabIndex = ((int)(resources.GetObject("m_btnOK.TabIndex")));
            ((System.Windows.Forms.Control)(this.m_btnOK)).Text = ((string)(resources.GetString("m_btnOK.Text")));
            ((XRite.UI.Scalable.Control.ScalableControl)(this.m_btnOK)).TextCentered = ((bool)(resources.GetObject("m_btnOK.TextCentered")));
            ((XRite.UI.Scalable.Control.ScalableControl)(this.m_btnOK)).TextXOffset = ((int)(resources.GetObject("m_btnOK.TextXOffset")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
            ((System.Windows.Forms.Control)(this.m_btnOK)).Visible = ((bool)(resources.GetObject("m_btnOK.Visible")));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).XRiteFontSize = ((XRite.UI.EFontSize)(9));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).XRiteFontStyle = ((XRite.UI.EFontStyle)(0));
            ((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnOK)).XRiteFontType = ((XRite.UI.EFontType)(0));
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_pnlLAB
            // 
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).AccessibleDescription = ((string)(resources.GetString("m_pnlLAB.AccessibleDescription")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).AccessibleName = ((string)(resources.GetString("m_pnlLAB.AccessibleName")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlLAB.Anchor")));
            ((System.Windows.Forms.ScrollableControl)(this.m_pnlLAB)).AutoScroll = ((bool)(resources.GetObject("m_pnlLAB.AutoScroll")));
            ((System.Windows.Forms.ScrollableControl)(this.m_pnlLAB)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlLAB.AutoScrollMargin")));
            ((System.Windows.Forms.ScrollableControl)(this.m_pnlLAB)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlLAB.AutoScrollMinSize")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlLAB.BackgroundImage")));
            this.m_pnlLAB.BackGroundImageSelected = null;
            this.m_pnlLAB.BackGroundImageUnSelected = null;
            this.m_pnlLAB.BorderColora = System.Drawing.Color.Red;
            this.m_pnlLAB.BorderColorb = System.Drawing.Color.Red;
            this.m_pnlLAB.BorderColorL = System.Drawing.Color.Red;
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlLAB.Dock")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Enabled = ((bool)(resources.GetObject("m_pnlLAB.Enabled")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Font = ((System.Drawing.Font)(resources.GetObject("m_pnlLAB.Font")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlLAB.ImeMode")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Location = ((System.Drawing.Point)(resources.GetObject("m_pnlLAB.Location")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Name = ("m_pnlLAB");
            this.m_pnlLAB.PaintBordera = false;
            this.m_pnlLAB.PaintBorderb = false;
            this.m_pnlLAB.PaintBorderL = false;
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlLAB.RightToLeft")));
            this.m_pnlLAB.Selected = false;
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Size = ((System.Drawing.Size)(resources.GetObject("m_pnlLAB.Size")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).TabIndex = ((int)(resources.GetObject("m_pnlLAB.TabIndex")));
            ((System.Windows.Forms.Control)(this.m_pnlLAB)).Visible = ((bool)(resources.GetObject("m_pnlLAB.Visible")));
            // 
            // $this
            // 
            ((System.Windows.Forms.Control)(this)).AccessibleDescription = ((string)(resources.GetString("$this.AccessibleDescription")));
            ((System.Windows.Forms.Control)(this)).AccessibleName = ((string)(resources.GetString("$this.AccessibleName")));
            ((System.Windows.Forms.Form)(this)).AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            ((System.Windows.Forms.ScrollableControl)(this)).AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            ((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            ((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            ((System.Windows.Forms.Control)(this)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelMode = true;
            ((System.Windows.Forms.Form)(this)).ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.CloseMode = false;
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.m_pnlLAB);
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.m_btnOK);
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.m_nameUserControl);
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.m_btnInkWell);
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.m_lblMeasure);
            ((System.Windows.Forms.Control)(this)).Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            ((System.Windows.Forms.Control)(this)).Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            ((System.Windows.Forms.Form)(this)).Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            ((System.Windows.Forms.Control)(this)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            ((System.Windows.Forms.Form)(this)).Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            ((System.Windows.Forms.Control)(this)).MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            ((System.Windows.Forms.Control)(this)).MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            ((System.Windows.Forms.Control)(this)).Name = ("DlgNameAndLAB");
            ((System.Windows.Forms.Control)(this)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowHelpButton = true;
            this.SizeOfDialog = new System.Drawing.Size(675, 536);
            ((System.Windows.Forms.Form)(this)).StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            ((System.Windows.Forms.Control)(this)).Text = ((string)(resources.GetString("$this.Text")));
            this.TitleText = "ENTER TARGET NAME";
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_btnCancel, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_lblCancel, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_btnClose, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_lblClose, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_lblMeasure, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_btnInkWell, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_nameUserControl, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_btnOK, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.m_pnlLAB, 0);
            ((System.Windows.Forms.Control)(this)).ResumeLayout(false);

		}

		#endregion

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			m_btnOK.Selected = false;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void LABChangedEvent( CIELABCOORD labValues )
		{
			m_labValues = labValues;
			ReloadDisplayColor();
		}

		public ColorData GetColorData()
		{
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
