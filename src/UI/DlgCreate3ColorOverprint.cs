using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI;
using XRite.UI.Scalable.Control;

namespace TarTolEditor.UI
{
	/// <summary>
	/// Creates overprinted colors composed of more then two links
	/// </summary>
	public class DlgCreate3ColorOverprint : DlgCreateOverprint
	{
		// Composition Color Selection Elements

		private BtnInkWell m_btnInkWell3;
		protected ScalableLabel m_lblInkWell3;
		private ScalableLabel m_Plus2;

		#region Event Handling
		/// <summary>
		/// Configures the configure target and composition ink well objects.
		/// </summary>
		protected override void SetInkWells()
		{
			base.SetInkWells();
			this.m_btnInkWells.Add(m_btnInkWell3);
		}

		/// <summary>
		/// Configures the label that make up the composition overprint.
		/// </summary>
		protected override void SetLabels()
		{
			base.SetLabels();
			this.m_lblInkWells.Add(m_lblInkWell3);
		}
		#endregion

		public DlgCreate3ColorOverprint()
			: base( false )
		{
			InitializeComponent();

			// Set the Title for this dialog.
			TitleText = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString( "INK SELECTION" );

			AdjustFormToUsersResolution();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgCreate3ColorOverprint));
			this.m_Plus2 = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_btnInkWell3 = new XRite.UI.Scalable.Control.BtnInkWell();
			this.m_lblInkWell3 = new XRite.UI.Scalable.Control.ScalableLabel();
			this.SuspendLayout();
			// 
			// m_btnInkWellTop
			// 
			((System.Windows.Forms.Control)(this.m_btnInkWellTop)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellTop.Location")));
			((System.Windows.Forms.Control)(this.m_btnInkWellTop)).Name = "m_btnInkWellTop";
			// 
			// m_btnInkWellBottom
			// 
			((System.Windows.Forms.Control)(this.m_btnInkWellBottom)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellBottom.Location")));
			((System.Windows.Forms.Control)(this.m_btnInkWellBottom)).Name = "m_btnInkWellBottom";
			// 
			// m_btnInkWellOverPrint
			// 
			((System.Windows.Forms.Control)(this.m_btnInkWellOverPrint)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellOverPrint.Location")));
			((System.Windows.Forms.Control)(this.m_btnInkWellOverPrint)).Name = "m_btnInkWellOverPrint";
			// 
			// m_lbTargetColor
			// 
			((System.Windows.Forms.Control)(this.m_lbTargetColor)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lbTargetColor.Anchor")));
			((System.Windows.Forms.Control)(this.m_lbTargetColor)).Location = ((System.Drawing.Point)(resources.GetObject("m_lbTargetColor.Location")));
			((System.Windows.Forms.Control)(this.m_lbTargetColor)).Name = "m_lbTargetColor";
			this.m_lbTargetColor.UseFindButton = true;
			// 
			// m_btnOK
			// 
			((System.Windows.Forms.Control)(this.m_btnOK)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnOK.Location")));
			((System.Windows.Forms.Control)(this.m_btnOK)).Name = "m_btnOK";
			// 
			// m_lblPlus
			// 
			((System.Windows.Forms.Control)(this.m_lblPlus)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblPlus.Anchor")));
			this.m_lblPlus.Font = ((System.Drawing.Font)(resources.GetObject("m_lblPlus.Font")));
			((System.Windows.Forms.Control)(this.m_lblPlus)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblPlus.Location")));
			((System.Windows.Forms.Control)(this.m_lblPlus)).Name = "m_lblPlus";
			((System.Windows.Forms.Control)(this.m_lblPlus)).Size = ((System.Drawing.Size)(resources.GetObject("m_lblPlus.Size")));
			this.m_lblPlus.XRiteFontType = XRite.UI.EFontType.Default;
			// 
			// m_lblEquals
			// 
			((System.Windows.Forms.Control)(this.m_lblEquals)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblEquals.Anchor")));
			this.m_lblEquals.Font = ((System.Drawing.Font)(resources.GetObject("m_lblEquals.Font")));
			((System.Windows.Forms.Control)(this.m_lblEquals)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblEquals.Location")));
			((System.Windows.Forms.Control)(this.m_lblEquals)).Name = "m_lblEquals";
			((System.Windows.Forms.Control)(this.m_lblEquals)).Size = ((System.Drawing.Size)(resources.GetObject("m_lblEquals.Size")));
			this.m_lblEquals.XRiteFontType = XRite.UI.EFontType.Default;
			// 
			// m_lblInkWellBottom
			// 
			((System.Windows.Forms.Control)(this.m_lblInkWellBottom)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWellBottom.Location")));
			((System.Windows.Forms.Control)(this.m_lblInkWellBottom)).Name = "m_lblInkWellBottom";
			// 
			// m_lblInkWellTop
			// 
			((System.Windows.Forms.Control)(this.m_lblInkWellTop)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWellTop.Location")));
			((System.Windows.Forms.Control)(this.m_lblInkWellTop)).Name = "m_lblInkWellTop";
			// 
			// m_lblClose
			// 
			((System.Windows.Forms.Control)(this.m_lblClose)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblClose.Location")));
			((System.Windows.Forms.Control)(this.m_lblClose)).Name = "m_lblClose";
			// 
			// m_btnClose
			// 
			((System.Windows.Forms.Control)(this.m_btnClose)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnClose.Location")));
			((System.Windows.Forms.Control)(this.m_btnClose)).Name = "m_btnClose";
			// 
			// m_Plus2
			// 
			((System.Windows.Forms.Control)(this.m_Plus2)).AccessibleDescription = resources.GetString("m_Plus2.AccessibleDescription");
			((System.Windows.Forms.Control)(this.m_Plus2)).AccessibleName = resources.GetString("m_Plus2.AccessibleName");
			((System.Windows.Forms.Control)(this.m_Plus2)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Plus2.Anchor")));
			((System.Windows.Forms.Control)(this.m_Plus2)).AutoSize = ((bool)(resources.GetObject("m_Plus2.AutoSize")));
			((System.Windows.Forms.Control)(this.m_Plus2)).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.m_Plus2.BorderColor = System.Drawing.Color.Red;
			((System.Windows.Forms.Control)(this.m_Plus2)).CausesValidation = false;
			((System.Windows.Forms.Control)(this.m_Plus2)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Plus2.Dock")));
			((System.Windows.Forms.Control)(this.m_Plus2)).Enabled = ((bool)(resources.GetObject("m_Plus2.Enabled")));
			this.m_Plus2.Font = ((System.Drawing.Font)(resources.GetObject("m_Plus2.Font")));
			((System.Windows.Forms.Label)(this.m_Plus2)).Image = ((System.Drawing.Image)(resources.GetObject("m_Plus2.Image")));
			((System.Windows.Forms.Label)(this.m_Plus2)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Plus2.ImageAlign")));
			((System.Windows.Forms.Label)(this.m_Plus2)).ImageIndex = ((int)(resources.GetObject("m_Plus2.ImageIndex")));
			((System.Windows.Forms.Label)(this.m_Plus2)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Plus2.ImeMode")));
			((System.Windows.Forms.Control)(this.m_Plus2)).Location = ((System.Drawing.Point)(resources.GetObject("m_Plus2.Location")));
			((System.Windows.Forms.Control)(this.m_Plus2)).Name = "m_Plus2";
			this.m_Plus2.PaintBorder = false;
			((System.Windows.Forms.Control)(this.m_Plus2)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Plus2.RightToLeft")));
			((System.Windows.Forms.Control)(this.m_Plus2)).Size = ((System.Drawing.Size)(resources.GetObject("m_Plus2.Size")));
			((System.Windows.Forms.Control)(this.m_Plus2)).TabIndex = ((int)(resources.GetObject("m_Plus2.TabIndex")));
			((System.Windows.Forms.Control)(this.m_Plus2)).Text = resources.GetString("m_Plus2.Text");
			((System.Windows.Forms.Label)(this.m_Plus2)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Plus2.TextAlign")));
			((System.Windows.Forms.Control)(this.m_Plus2)).Visible = ((bool)(resources.GetObject("m_Plus2.Visible")));
			this.m_Plus2.XRiteFontSize = XRite.UI.EFontSize.SizeXLarge;
			this.m_Plus2.XRiteFontType = XRite.UI.EFontType.NativeColorWidgetUIFont;
			// 
			// m_btnInkWell3
			// 
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).AccessibleDescription = resources.GetString("m_btnInkWell3.AccessibleDescription");
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).AccessibleName = resources.GetString("m_btnInkWell3.AccessibleName");
			this.m_btnInkWell3.AllowSelection = true;
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnInkWell3.Anchor")));
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnInkWell3.BackgroundImage")));
			this.m_btnInkWell3.ColorName = "";
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnInkWell3.Dock")));
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Enabled = ((bool)(resources.GetObject("m_btnInkWell3.Enabled")));
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).Font = ((System.Drawing.Font)(resources.GetObject("m_btnInkWell3.Font")));
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).Icon = null;
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).IconLocation = new System.Drawing.Point(0, 0);
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).IconSize = new System.Drawing.Size(0, 0);
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnInkWell3.ImeMode")));
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).InActive = false;
			this.m_btnInkWell3.InkColor = System.Drawing.Color.Empty;
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWell3.Location")));
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Name = "m_btnInkWell3";
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnInkWell3.RightToLeft")));
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).Selected = false;
			this.m_btnInkWell3.ShowInkWellLabel = false;
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Size = ((System.Drawing.Size)(resources.GetObject("m_btnInkWell3.Size")));
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).TabIndex = ((int)(resources.GetObject("m_btnInkWell3.TabIndex")));
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Text = resources.GetString("m_btnInkWell3.Text");
			((XRite.UI.Scalable.Control.ScalableControl)(this.m_btnInkWell3)).TextCentered = ((bool)(resources.GetObject("m_btnInkWell3.TextCentered")));
			((XRite.UI.Scalable.Control.ScalableControl)(this.m_btnInkWell3)).TextXOffset = ((int)(resources.GetObject("m_btnInkWell3.TextXOffset")));
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			((System.Windows.Forms.Control)(this.m_btnInkWell3)).Visible = ((bool)(resources.GetObject("m_btnInkWell3.Visible")));
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).XRiteFontSize = XRite.UI.EFontSize.Size2XLarge;
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).XRiteFontStyle = XRite.UI.EFontStyle.Default;
			((XRite.UI.Scalable.Control.ScalableButton)(this.m_btnInkWell3)).XRiteFontType = XRite.UI.EFontType.Default;
			this.m_btnInkWell3.Click += new System.EventHandler(this.m_btnInkWell_Click);
			// 
			// m_lblInkWell3
			// 
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).AccessibleDescription = resources.GetString("m_lblInkWell3.AccessibleDescription");
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).AccessibleName = resources.GetString("m_lblInkWell3.AccessibleName");
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblInkWell3.Anchor")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).AutoSize = ((bool)(resources.GetObject("m_lblInkWell3.AutoSize")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.m_lblInkWell3.BorderColor = System.Drawing.Color.Red;
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).CausesValidation = false;
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblInkWell3.Dock")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Enabled = ((bool)(resources.GetObject("m_lblInkWell3.Enabled")));
			this.m_lblInkWell3.Font = ((System.Drawing.Font)(resources.GetObject("m_lblInkWell3.Font")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Label)(this.m_lblInkWell3)).Image = ((System.Drawing.Image)(resources.GetObject("m_lblInkWell3.Image")));
			((System.Windows.Forms.Label)(this.m_lblInkWell3)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWell3.ImageAlign")));
			((System.Windows.Forms.Label)(this.m_lblInkWell3)).ImageIndex = ((int)(resources.GetObject("m_lblInkWell3.ImageIndex")));
			((System.Windows.Forms.Label)(this.m_lblInkWell3)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblInkWell3.ImeMode")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWell3.Location")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Name = "m_lblInkWell3";
			this.m_lblInkWell3.PaintBorder = false;
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblInkWell3.RightToLeft")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Size = ((System.Drawing.Size)(resources.GetObject("m_lblInkWell3.Size")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).TabIndex = ((int)(resources.GetObject("m_lblInkWell3.TabIndex")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Text = resources.GetString("m_lblInkWell3.Text");
			((System.Windows.Forms.Label)(this.m_lblInkWell3)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWell3.TextAlign")));
			((System.Windows.Forms.Control)(this.m_lblInkWell3)).Visible = ((bool)(resources.GetObject("m_lblInkWell3.Visible")));
			this.m_lblInkWell3.XRiteFontSize = XRite.UI.EFontSize.Size2XLarge;
			this.m_lblInkWell3.XRiteFontType = XRite.UI.EFontType.NativeColorWidgetUIFont;
			// 
			// DlgCreate3ColorOverprint
			// 
			((System.Windows.Forms.Control)(this)).AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			((System.Windows.Forms.Control)(this)).AccessibleName = resources.GetString("$this.AccessibleName");
			((System.Windows.Forms.Form)(this)).AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			((System.Windows.Forms.ScrollableControl)(this)).AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			((System.Windows.Forms.Control)(this)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			((System.Windows.Forms.Form)(this)).ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			((System.Windows.Forms.Control)(this)).Controls.Add(((System.Windows.Forms.Control)(this.m_lblInkWell3)));
			((System.Windows.Forms.Control)(this)).Controls.Add(((System.Windows.Forms.Control)(this.m_btnInkWell3)));
			((System.Windows.Forms.Control)(this)).Controls.Add(((System.Windows.Forms.Control)(this.m_Plus2)));
			((System.Windows.Forms.Control)(this)).Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			((System.Windows.Forms.Control)(this)).Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			((System.Windows.Forms.Form)(this)).Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			((System.Windows.Forms.Control)(this)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			((System.Windows.Forms.Form)(this)).Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			((System.Windows.Forms.Control)(this)).MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			((System.Windows.Forms.Control)(this)).MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			((System.Windows.Forms.Control)(this)).Name = "DlgCreate3ColorOverprint";
			((System.Windows.Forms.Control)(this)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeOfDialog = new System.Drawing.Size(700, 664);
			((System.Windows.Forms.Form)(this)).StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			((System.Windows.Forms.Control)(this)).Text = resources.GetString("$this.Text");
			// 
			// DlgCreate3ColorOverprint
			// 
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_btnClose)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_lblClose)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_lblInkWellBottom)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_lblInkWellTop)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_Plus2)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_btnInkWell3)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_lbTargetColor)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_btnInkWellTop)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_btnInkWellBottom)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_btnInkWellOverPrint)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_btnOK)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_lblPlus)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_lblEquals)), 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(((System.Windows.Forms.Control)(this.m_lblInkWell3)), 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
