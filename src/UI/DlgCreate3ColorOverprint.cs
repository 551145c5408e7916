/*
 * Adds a third ink well button, its label and a second plus sign to the base overprint dialog. The
 * overrides append the new well and label to the base class's lists after its own entries.
 */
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
			// Added after the base wells, so it is the list's last entry. Its Click uses the
			// inherited m_btnInkWell_Click handler.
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
			// Runs first so the third well and its label exist before the form is scaled.
			InitializeComponent();

			// Set the Title for this dialog.
			TitleText = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString( "INK SELECTION" );

			AdjustFormToUsersResolution();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Takes each control's position and style from resources, then the SetChildIndex calls set
		/// the stacking order.
		/// </summary>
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
			this.m_btnInkWellTop.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellTop.Location")));
			this.m_btnInkWellTop.Name = "m_btnInkWellTop";
			// 
			// m_btnInkWellBottom
			// 
			this.m_btnInkWellBottom.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellBottom.Location")));
			this.m_btnInkWellBottom.Name = "m_btnInkWellBottom";
			// 
			// m_btnInkWellOverPrint
			// 
			this.m_btnInkWellOverPrint.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellOverPrint.Location")));
			this.m_btnInkWellOverPrint.Name = "m_btnInkWellOverPrint";
			// 
			// m_lbTargetColor
			// 
			this.m_lbTargetColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lbTargetColor.Anchor")));
			this.m_lbTargetColor.Location = ((System.Drawing.Point)(resources.GetObject("m_lbTargetColor.Location")));
			this.m_lbTargetColor.Name = "m_lbTargetColor";
			this.m_lbTargetColor.UseFindButton = true;
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = ((System.Drawing.Point)(resources.GetObject("m_btnOK.Location")));
			this.m_btnOK.Name = "m_btnOK";
			// 
			// m_lblPlus
			// 
			this.m_lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblPlus.Anchor")));
			this.m_lblPlus.Font = ((System.Drawing.Font)(resources.GetObject("m_lblPlus.Font")));
			this.m_lblPlus.Location = ((System.Drawing.Point)(resources.GetObject("m_lblPlus.Location")));
			this.m_lblPlus.Name = "m_lblPlus";
			this.m_lblPlus.Size = ((System.Drawing.Size)(resources.GetObject("m_lblPlus.Size")));
			this.m_lblPlus.XRiteFontType = XRite.UI.EFontType.Default;
			// 
			// m_lblEquals
			// 
			this.m_lblEquals.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblEquals.Anchor")));
			this.m_lblEquals.Font = ((System.Drawing.Font)(resources.GetObject("m_lblEquals.Font")));
			this.m_lblEquals.Location = ((System.Drawing.Point)(resources.GetObject("m_lblEquals.Location")));
			this.m_lblEquals.Name = "m_lblEquals";
			this.m_lblEquals.Size = ((System.Drawing.Size)(resources.GetObject("m_lblEquals.Size")));
			this.m_lblEquals.XRiteFontType = XRite.UI.EFontType.Default;
			// 
			// m_lblInkWellBottom
			// 
			this.m_lblInkWellBottom.Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWellBottom.Location")));
			this.m_lblInkWellBottom.Name = "m_lblInkWellBottom";
			// 
			// m_lblInkWellTop
			// 
			this.m_lblInkWellTop.Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWellTop.Location")));
			this.m_lblInkWellTop.Name = "m_lblInkWellTop";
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
			// m_Plus2
			// 
			this.m_Plus2.AccessibleDescription = resources.GetString("m_Plus2.AccessibleDescription");
			this.m_Plus2.AccessibleName = resources.GetString("m_Plus2.AccessibleName");
			this.m_Plus2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Plus2.Anchor")));
			this.m_Plus2.AutoSize = ((bool)(resources.GetObject("m_Plus2.AutoSize")));
			this.m_Plus2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.m_Plus2.BorderColor = System.Drawing.Color.Red;
			this.m_Plus2.CausesValidation = false;
			this.m_Plus2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Plus2.Dock")));
			this.m_Plus2.Enabled = ((bool)(resources.GetObject("m_Plus2.Enabled")));
			this.m_Plus2.Font = ((System.Drawing.Font)(resources.GetObject("m_Plus2.Font")));
			this.m_Plus2.Image = ((System.Drawing.Image)(resources.GetObject("m_Plus2.Image")));
			this.m_Plus2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Plus2.ImageAlign")));
			this.m_Plus2.ImageIndex = ((int)(resources.GetObject("m_Plus2.ImageIndex")));
			this.m_Plus2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Plus2.ImeMode")));
			this.m_Plus2.Location = ((System.Drawing.Point)(resources.GetObject("m_Plus2.Location")));
			this.m_Plus2.Name = "m_Plus2";
			this.m_Plus2.PaintBorder = false;
			this.m_Plus2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Plus2.RightToLeft")));
			this.m_Plus2.Size = ((System.Drawing.Size)(resources.GetObject("m_Plus2.Size")));
			this.m_Plus2.TabIndex = ((int)(resources.GetObject("m_Plus2.TabIndex")));
			this.m_Plus2.Text = resources.GetString("m_Plus2.Text");
			this.m_Plus2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Plus2.TextAlign")));
			this.m_Plus2.Visible = ((bool)(resources.GetObject("m_Plus2.Visible")));
			this.m_Plus2.XRiteFontSize = XRite.UI.EFontSize.SizeXLarge;
			this.m_Plus2.XRiteFontType = XRite.UI.EFontType.NativeColorWidgetUIFont;
			// 
			// m_btnInkWell3
			// 
			this.m_btnInkWell3.AccessibleDescription = resources.GetString("m_btnInkWell3.AccessibleDescription");
			this.m_btnInkWell3.AccessibleName = resources.GetString("m_btnInkWell3.AccessibleName");
			this.m_btnInkWell3.AllowSelection = true;
			this.m_btnInkWell3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnInkWell3.Anchor")));
			this.m_btnInkWell3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.m_btnInkWell3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnInkWell3.BackgroundImage")));
			this.m_btnInkWell3.ColorName = "";
			this.m_btnInkWell3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnInkWell3.Dock")));
			this.m_btnInkWell3.Enabled = ((bool)(resources.GetObject("m_btnInkWell3.Enabled")));
			this.m_btnInkWell3.Font = ((System.Drawing.Font)(resources.GetObject("m_btnInkWell3.Font")));
			this.m_btnInkWell3.Icon = null;
			this.m_btnInkWell3.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnInkWell3.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnInkWell3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnInkWell3.ImeMode")));
			this.m_btnInkWell3.InActive = false;
			this.m_btnInkWell3.InkColor = System.Drawing.Color.Empty;
			this.m_btnInkWell3.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWell3.Location")));
			this.m_btnInkWell3.Name = "m_btnInkWell3";
			this.m_btnInkWell3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnInkWell3.RightToLeft")));
			this.m_btnInkWell3.Selected = false;
			this.m_btnInkWell3.ShowInkWellLabel = false;
			this.m_btnInkWell3.Size = ((System.Drawing.Size)(resources.GetObject("m_btnInkWell3.Size")));
			this.m_btnInkWell3.TabIndex = ((int)(resources.GetObject("m_btnInkWell3.TabIndex")));
			this.m_btnInkWell3.Text = resources.GetString("m_btnInkWell3.Text");
			this.m_btnInkWell3.TextCentered = ((bool)(resources.GetObject("m_btnInkWell3.TextCentered")));
			this.m_btnInkWell3.TextXOffset = ((int)(resources.GetObject("m_btnInkWell3.TextXOffset")));
			this.m_btnInkWell3.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnInkWell3.Visible = ((bool)(resources.GetObject("m_btnInkWell3.Visible")));
			this.m_btnInkWell3.XRiteFontSize = XRite.UI.EFontSize.Size2XLarge;
			this.m_btnInkWell3.XRiteFontStyle = XRite.UI.EFontStyle.Default;
			this.m_btnInkWell3.XRiteFontType = XRite.UI.EFontType.Default;
			this.m_btnInkWell3.Click += new System.EventHandler(this.m_btnInkWell_Click);
			// 
			// m_lblInkWell3
			// 
			this.m_lblInkWell3.AccessibleDescription = resources.GetString("m_lblInkWell3.AccessibleDescription");
			this.m_lblInkWell3.AccessibleName = resources.GetString("m_lblInkWell3.AccessibleName");
			this.m_lblInkWell3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblInkWell3.Anchor")));
			this.m_lblInkWell3.AutoSize = ((bool)(resources.GetObject("m_lblInkWell3.AutoSize")));
			this.m_lblInkWell3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.m_lblInkWell3.BorderColor = System.Drawing.Color.Red;
			this.m_lblInkWell3.CausesValidation = false;
			this.m_lblInkWell3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblInkWell3.Dock")));
			this.m_lblInkWell3.Enabled = ((bool)(resources.GetObject("m_lblInkWell3.Enabled")));
			this.m_lblInkWell3.Font = ((System.Drawing.Font)(resources.GetObject("m_lblInkWell3.Font")));
			this.m_lblInkWell3.ForeColor = System.Drawing.Color.Black;
			this.m_lblInkWell3.Image = ((System.Drawing.Image)(resources.GetObject("m_lblInkWell3.Image")));
			this.m_lblInkWell3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWell3.ImageAlign")));
			this.m_lblInkWell3.ImageIndex = ((int)(resources.GetObject("m_lblInkWell3.ImageIndex")));
			this.m_lblInkWell3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblInkWell3.ImeMode")));
			this.m_lblInkWell3.Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWell3.Location")));
			this.m_lblInkWell3.Name = "m_lblInkWell3";
			this.m_lblInkWell3.PaintBorder = false;
			this.m_lblInkWell3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblInkWell3.RightToLeft")));
			this.m_lblInkWell3.Size = ((System.Drawing.Size)(resources.GetObject("m_lblInkWell3.Size")));
			this.m_lblInkWell3.TabIndex = ((int)(resources.GetObject("m_lblInkWell3.TabIndex")));
			this.m_lblInkWell3.Text = resources.GetString("m_lblInkWell3.Text");
			this.m_lblInkWell3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWell3.TextAlign")));
			this.m_lblInkWell3.Visible = ((bool)(resources.GetObject("m_lblInkWell3.Visible")));
			this.m_lblInkWell3.XRiteFontSize = XRite.UI.EFontSize.Size2XLarge;
			this.m_lblInkWell3.XRiteFontType = XRite.UI.EFontType.NativeColorWidgetUIFont;
			// 
			// DlgCreate3ColorOverprint
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_lblInkWell3);
			this.Controls.Add(this.m_btnInkWell3);
			this.Controls.Add(this.m_Plus2);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DlgCreate3ColorOverprint";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeOfDialog = new System.Drawing.Size(700, 664);
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			// 
			// DlgCreate3ColorOverprint
			// 
			this.Controls.SetChildIndex(this.m_btnClose, 0);
			this.Controls.SetChildIndex(this.m_lblClose, 0);
			this.Controls.SetChildIndex(this.m_lblInkWellBottom, 0);
			this.Controls.SetChildIndex(this.m_lblInkWellTop, 0);
			this.Controls.SetChildIndex(this.m_Plus2, 0);
			this.Controls.SetChildIndex(this.m_btnInkWell3, 0);
			this.Controls.SetChildIndex(this.m_lbTargetColor, 0);
			this.Controls.SetChildIndex(this.m_btnInkWellTop, 0);
			this.Controls.SetChildIndex(this.m_btnInkWellBottom, 0);
			this.Controls.SetChildIndex(this.m_btnInkWellOverPrint, 0);
			this.Controls.SetChildIndex(this.m_btnOK, 0);
			this.Controls.SetChildIndex(this.m_lblPlus, 0);
			this.Controls.SetChildIndex(this.m_lblEquals, 0);
			this.Controls.SetChildIndex(this.m_lblInkWell3, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
