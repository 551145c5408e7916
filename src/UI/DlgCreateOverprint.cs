/*
 * Runs a dialog where the user fills the ink wells from a list of target colors and sees the
 * resulting overprint color. After construction, SetModel must be called: it stores the business
 * logic, creates the button and label lists, and InitUI fills them through the virtual SetInkWells
 * and SetLabels, then loads the list box. The selected well index lives in the business logic, and
 * SelectCurrentInkWell copies it into the buttons' Selected flags and
 * m_btnInkWellCurrentlySelected after every change. Once the business logic reports all wells
 * filled, the overprint well shows the created color and OK is enabled.
 */
namespace TarTolEditor.UI
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using XRite.UI.Scalable.Form;
	using XRite.UI.Scalable.Control;
	using XRite.ColorContainer;

	/// <summary>
	/// Summary description for DlgCreateOverprint.
	/// </summary>
	public class DlgCreateOverprint : XRite.UI.Scalable.Form.DlgTemplate
	{
		// Designer variables 
		protected XRite.UI.Scalable.Control.BtnInkWell m_btnInkWellTop;
		protected XRite.UI.Scalable.Control.BtnInkWell m_btnInkWellBottom;
		/// <summary>
		/// Only displays the result: AllowSelection is false and no Click handler is attached, so
		/// GetInkWellIndex never sees it.
		/// </summary>
		protected XRite.UI.Scalable.Control.BtnInkWell m_btnInkWellOverPrint;
		protected XRite.UI.Scalable.Control.CtrlScalableListBox m_lbTargetColor;
		/// <summary>
		/// InitUI disables this until the list handler finds every well filled.
		/// </summary>
		protected XRite.UI.Scalable.Control.BtnKeyDoubleWidthGray m_btnOK;
		protected XRite.UI.Scalable.Control.ScalableLabel m_lblPlus;
		protected XRite.UI.Scalable.Control.ScalableLabel m_lblEquals;
		#region Declarations

		/// <summary>
		/// Holds the currently selected ink well button.
		/// </summary>
		private XRite.UI.Scalable.Control.BtnInkWell m_btnInkWellCurrentlySelected;

		/// <summary>
		/// Array list of ink wells on this dialog.
		/// </summary>
		protected System.Collections.ArrayList m_btnInkWells;

		/// <summary>
		/// The ink well numeric labels
		/// </summary>
		protected XRite.UI.Scalable.Control.ScalableLabel m_lblInkWellBottom;
		protected XRite.UI.Scalable.Control.ScalableLabel m_lblInkWellTop;

		/// <summary>
		/// Array list of the numeric labels below each ink well.
		/// </summary>    
		protected System.Collections.ArrayList m_lblInkWells; 

		/// <summary>
		/// Holds all of the business logic for this dialog.
		/// </summary>
		protected CreateOverprintBusinessLogic m_CreateOverprintBusinessLogic;

		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgCreateOverprint));
			this.m_lbTargetColor = new XRite.UI.Scalable.Control.CtrlScalableListBox();
			this.m_btnInkWellTop = new XRite.UI.Scalable.Control.BtnInkWell();
			this.m_btnInkWellBottom = new XRite.UI.Scalable.Control.BtnInkWell();
			this.m_btnInkWellOverPrint = new XRite.UI.Scalable.Control.BtnInkWell();
			this.m_btnOK = new XRite.UI.Scalable.Control.BtnKeyDoubleWidthGray();
			this.m_lblPlus = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_lblEquals = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_lblInkWellBottom = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_lblInkWellTop = new XRite.UI.Scalable.Control.ScalableLabel();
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
			// m_lbTargetColor
			// 
			this.m_lbTargetColor.AccessibleDescription = resources.GetString("m_lbTargetColor.AccessibleDescription");
			this.m_lbTargetColor.AccessibleName = resources.GetString("m_lbTargetColor.AccessibleName");
			this.m_lbTargetColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lbTargetColor.Anchor")));
			this.m_lbTargetColor.AutoScroll = ((bool)(resources.GetObject("m_lbTargetColor.AutoScroll")));
			this.m_lbTargetColor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_lbTargetColor.AutoScrollMargin")));
			this.m_lbTargetColor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_lbTargetColor.AutoScrollMinSize")));
			this.m_lbTargetColor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_lbTargetColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lbTargetColor.BackgroundImage")));
			this.m_lbTargetColor.BackGroundImageSelected = null;
			this.m_lbTargetColor.BackGroundImageUnSelected = null;
			this.m_lbTargetColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lbTargetColor.Dock")));
			this.m_lbTargetColor.Enabled = ((bool)(resources.GetObject("m_lbTargetColor.Enabled")));
			this.m_lbTargetColor.FindComponentsLocation = new System.Drawing.Point(352, 34);
			this.m_lbTargetColor.Font = ((System.Drawing.Font)(resources.GetObject("m_lbTargetColor.Font")));
			this.m_lbTargetColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lbTargetColor.ImeMode")));
			this.m_lbTargetColor.ListBoxTitle = "LISTBOX TITLE";
			this.m_lbTargetColor.Location = ((System.Drawing.Point)(resources.GetObject("m_lbTargetColor.Location")));
			this.m_lbTargetColor.Name = "m_lbTargetColor";
			this.m_lbTargetColor.PageComponentsLocation = new System.Drawing.Point(352, 145);
			this.m_lbTargetColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lbTargetColor.RightToLeft")));
			this.m_lbTargetColor.Selected = false;
			this.m_lbTargetColor.Size = ((System.Drawing.Size)(resources.GetObject("m_lbTargetColor.Size")));
			this.m_lbTargetColor.TabIndex = ((int)(resources.GetObject("m_lbTargetColor.TabIndex")));
			this.m_lbTargetColor.Visible = ((bool)(resources.GetObject("m_lbTargetColor.Visible")));
			this.m_lbTargetColor.ListBoxItemSelected += new XRite.UI.Scalable.Control.CtrlScalableListBox.ListBoxItemSelectedDelegate(this.m_lbTargetColor_ListBoxItemSelected);
			// 
			// m_btnInkWellTop
			// 
			this.m_btnInkWellTop.AccessibleDescription = resources.GetString("m_btnInkWellTop.AccessibleDescription");
			this.m_btnInkWellTop.AccessibleName = resources.GetString("m_btnInkWellTop.AccessibleName");
			this.m_btnInkWellTop.AllowSelection = true;
			this.m_btnInkWellTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnInkWellTop.Anchor")));
			this.m_btnInkWellTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_btnInkWellTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnInkWellTop.BackgroundImage")));
			this.m_btnInkWellTop.ColorName = "";
			this.m_btnInkWellTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnInkWellTop.Dock")));
			this.m_btnInkWellTop.Enabled = ((bool)(resources.GetObject("m_btnInkWellTop.Enabled")));
			this.m_btnInkWellTop.Font = ((System.Drawing.Font)(resources.GetObject("m_btnInkWellTop.Font")));
			this.m_btnInkWellTop.Icon = null;
			this.m_btnInkWellTop.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnInkWellTop.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnInkWellTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnInkWellTop.ImeMode")));
			this.m_btnInkWellTop.InActive = false;
			this.m_btnInkWellTop.InkColor = System.Drawing.Color.Empty;
			this.m_btnInkWellTop.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellTop.Location")));
			this.m_btnInkWellTop.Name = "m_btnInkWellTop";
			this.m_btnInkWellTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnInkWellTop.RightToLeft")));
			this.m_btnInkWellTop.Selected = false;
			this.m_btnInkWellTop.ShowInkWellLabel = false;
			this.m_btnInkWellTop.Size = ((System.Drawing.Size)(resources.GetObject("m_btnInkWellTop.Size")));
			this.m_btnInkWellTop.TabIndex = ((int)(resources.GetObject("m_btnInkWellTop.TabIndex")));
			this.m_btnInkWellTop.Text = resources.GetString("m_btnInkWellTop.Text");
			this.m_btnInkWellTop.TextCentered = ((bool)(resources.GetObject("m_btnInkWellTop.TextCentered")));
			this.m_btnInkWellTop.TextXOffset = ((int)(resources.GetObject("m_btnInkWellTop.TextXOffset")));
			this.m_btnInkWellTop.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_btnInkWellTop.Visible = ((bool)(resources.GetObject("m_btnInkWellTop.Visible")));
			this.m_btnInkWellTop.XRiteFontSize = XRite.UI.EFontSize.FONT_14;
			this.m_btnInkWellTop.XRiteFontStyle = XRite.UI.EFontStyle.REGULAR;
			this.m_btnInkWellTop.XRiteFontType = XRite.UI.EFontType.BLACK;
			this.m_btnInkWellTop.Click += new System.EventHandler(this.m_btnInkWell_Click);
			// 
			// m_btnInkWellBottom
			// 
			this.m_btnInkWellBottom.AccessibleDescription = resources.GetString("m_btnInkWellBottom.AccessibleDescription");
			this.m_btnInkWellBottom.AccessibleName = resources.GetString("m_btnInkWellBottom.AccessibleName");
			this.m_btnInkWellBottom.AllowSelection = true;
			this.m_btnInkWellBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnInkWellBottom.Anchor")));
			this.m_btnInkWellBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_btnInkWellBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnInkWellBottom.BackgroundImage")));
			this.m_btnInkWellBottom.ColorName = "";
			this.m_btnInkWellBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnInkWellBottom.Dock")));
			this.m_btnInkWellBottom.Enabled = ((bool)(resources.GetObject("m_btnInkWellBottom.Enabled")));
			this.m_btnInkWellBottom.Font = ((System.Drawing.Font)(resources.GetObject("m_btnInkWellBottom.Font")));
			this.m_btnInkWellBottom.Icon = null;
			this.m_btnInkWellBottom.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnInkWellBottom.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnInkWellBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnInkWellBottom.ImeMode")));
			this.m_btnInkWellBottom.InActive = false;
			this.m_btnInkWellBottom.InkColor = System.Drawing.Color.Empty;
			this.m_btnInkWellBottom.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellBottom.Location")));
			this.m_btnInkWellBottom.Name = "m_btnInkWellBottom";
			this.m_btnInkWellBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnInkWellBottom.RightToLeft")));
			this.m_btnInkWellBottom.Selected = false;
			this.m_btnInkWellBottom.ShowInkWellLabel = false;
			this.m_btnInkWellBottom.Size = ((System.Drawing.Size)(resources.GetObject("m_btnInkWellBottom.Size")));
			this.m_btnInkWellBottom.TabIndex = ((int)(resources.GetObject("m_btnInkWellBottom.TabIndex")));
			this.m_btnInkWellBottom.Text = resources.GetString("m_btnInkWellBottom.Text");
			this.m_btnInkWellBottom.TextCentered = ((bool)(resources.GetObject("m_btnInkWellBottom.TextCentered")));
			this.m_btnInkWellBottom.TextXOffset = ((int)(resources.GetObject("m_btnInkWellBottom.TextXOffset")));
			this.m_btnInkWellBottom.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_btnInkWellBottom.Visible = ((bool)(resources.GetObject("m_btnInkWellBottom.Visible")));
			this.m_btnInkWellBottom.XRiteFontSize = XRite.UI.EFontSize.FONT_14;
			this.m_btnInkWellBottom.XRiteFontStyle = XRite.UI.EFontStyle.REGULAR;
			this.m_btnInkWellBottom.XRiteFontType = XRite.UI.EFontType.BLACK;
			this.m_btnInkWellBottom.Click += new System.EventHandler(this.m_btnInkWell_Click);
			// 
			// m_btnInkWellOverPrint
			// 
			this.m_btnInkWellOverPrint.AccessibleDescription = resources.GetString("m_btnInkWellOverPrint.AccessibleDescription");
			this.m_btnInkWellOverPrint.AccessibleName = resources.GetString("m_btnInkWellOverPrint.AccessibleName");
			this.m_btnInkWellOverPrint.AllowSelection = false;
			this.m_btnInkWellOverPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnInkWellOverPrint.Anchor")));
			this.m_btnInkWellOverPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_btnInkWellOverPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnInkWellOverPrint.BackgroundImage")));
			this.m_btnInkWellOverPrint.ColorName = "";
			this.m_btnInkWellOverPrint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnInkWellOverPrint.Dock")));
			this.m_btnInkWellOverPrint.Enabled = ((bool)(resources.GetObject("m_btnInkWellOverPrint.Enabled")));
			this.m_btnInkWellOverPrint.Font = ((System.Drawing.Font)(resources.GetObject("m_btnInkWellOverPrint.Font")));
			this.m_btnInkWellOverPrint.Icon = null;
			this.m_btnInkWellOverPrint.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnInkWellOverPrint.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnInkWellOverPrint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnInkWellOverPrint.ImeMode")));
			this.m_btnInkWellOverPrint.InActive = false;
			this.m_btnInkWellOverPrint.InkColor = System.Drawing.Color.Empty;
			this.m_btnInkWellOverPrint.Location = ((System.Drawing.Point)(resources.GetObject("m_btnInkWellOverPrint.Location")));
			this.m_btnInkWellOverPrint.Name = "m_btnInkWellOverPrint";
			this.m_btnInkWellOverPrint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnInkWellOverPrint.RightToLeft")));
			this.m_btnInkWellOverPrint.Selected = false;
			this.m_btnInkWellOverPrint.ShowInkWellLabel = false;
			this.m_btnInkWellOverPrint.Size = ((System.Drawing.Size)(resources.GetObject("m_btnInkWellOverPrint.Size")));
			this.m_btnInkWellOverPrint.TabIndex = ((int)(resources.GetObject("m_btnInkWellOverPrint.TabIndex")));
			this.m_btnInkWellOverPrint.Text = resources.GetString("m_btnInkWellOverPrint.Text");
			this.m_btnInkWellOverPrint.TextCentered = ((bool)(resources.GetObject("m_btnInkWellOverPrint.TextCentered")));
			this.m_btnInkWellOverPrint.TextXOffset = ((int)(resources.GetObject("m_btnInkWellOverPrint.TextXOffset")));
			this.m_btnInkWellOverPrint.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_btnInkWellOverPrint.Visible = ((bool)(resources.GetObject("m_btnInkWellOverPrint.Visible")));
			this.m_btnInkWellOverPrint.XRiteFontSize = XRite.UI.EFontSize.FONT_14;
			this.m_btnInkWellOverPrint.XRiteFontStyle = XRite.UI.EFontStyle.REGULAR;
			this.m_btnInkWellOverPrint.XRiteFontType = XRite.UI.EFontType.BLACK;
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
			this.m_btnOK.XRiteFontSize = XRite.UI.EFontSize.FONT_19;
			this.m_btnOK.XRiteFontStyle = XRite.UI.EFontStyle.REGULAR;
			this.m_btnOK.XRiteFontType = XRite.UI.EFontType.NORMAL;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_lblPlus
			// 
			this.m_lblPlus.AccessibleDescription = resources.GetString("m_lblPlus.AccessibleDescription");
			this.m_lblPlus.AccessibleName = resources.GetString("m_lblPlus.AccessibleName");
			this.m_lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblPlus.Anchor")));
			this.m_lblPlus.AutoSize = ((bool)(resources.GetObject("m_lblPlus.AutoSize")));
			this.m_lblPlus.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_lblPlus.BorderColor = System.Drawing.Color.Red;
			this.m_lblPlus.CausesValidation = false;
			this.m_lblPlus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblPlus.Dock")));
			this.m_lblPlus.Enabled = ((bool)(resources.GetObject("m_lblPlus.Enabled")));
			this.m_lblPlus.Font = ((System.Drawing.Font)(resources.GetObject("m_lblPlus.Font")));
			this.m_lblPlus.Image = ((System.Drawing.Image)(resources.GetObject("m_lblPlus.Image")));
			this.m_lblPlus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblPlus.ImageAlign")));
			this.m_lblPlus.ImageIndex = ((int)(resources.GetObject("m_lblPlus.ImageIndex")));
			this.m_lblPlus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblPlus.ImeMode")));
			this.m_lblPlus.Location = ((System.Drawing.Point)(resources.GetObject("m_lblPlus.Location")));
			this.m_lblPlus.Name = "m_lblPlus";
			this.m_lblPlus.PaintBorder = false;
			this.m_lblPlus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblPlus.RightToLeft")));
			this.m_lblPlus.Size = ((System.Drawing.Size)(resources.GetObject("m_lblPlus.Size")));
			this.m_lblPlus.TabIndex = ((int)(resources.GetObject("m_lblPlus.TabIndex")));
			this.m_lblPlus.Text = resources.GetString("m_lblPlus.Text");
			this.m_lblPlus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblPlus.TextAlign")));
			this.m_lblPlus.Visible = ((bool)(resources.GetObject("m_lblPlus.Visible")));
			this.m_lblPlus.XRiteFontSize = XRite.UI.EFontSize.FONT_31;
			this.m_lblPlus.XRiteFontType = XRite.UI.EFontType.NORMAL;
			// 
			// m_lblEquals
			// 
			this.m_lblEquals.AccessibleDescription = resources.GetString("m_lblEquals.AccessibleDescription");
			this.m_lblEquals.AccessibleName = resources.GetString("m_lblEquals.AccessibleName");
			this.m_lblEquals.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblEquals.Anchor")));
			this.m_lblEquals.AutoSize = ((bool)(resources.GetObject("m_lblEquals.AutoSize")));
			this.m_lblEquals.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_lblEquals.BorderColor = System.Drawing.Color.Red;
			this.m_lblEquals.CausesValidation = false;
			this.m_lblEquals.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblEquals.Dock")));
			this.m_lblEquals.Enabled = ((bool)(resources.GetObject("m_lblEquals.Enabled")));
			this.m_lblEquals.Font = ((System.Drawing.Font)(resources.GetObject("m_lblEquals.Font")));
			this.m_lblEquals.Image = ((System.Drawing.Image)(resources.GetObject("m_lblEquals.Image")));
			this.m_lblEquals.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblEquals.ImageAlign")));
			this.m_lblEquals.ImageIndex = ((int)(resources.GetObject("m_lblEquals.ImageIndex")));
			this.m_lblEquals.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblEquals.ImeMode")));
			this.m_lblEquals.Location = ((System.Drawing.Point)(resources.GetObject("m_lblEquals.Location")));
			this.m_lblEquals.Name = "m_lblEquals";
			this.m_lblEquals.PaintBorder = false;
			this.m_lblEquals.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblEquals.RightToLeft")));
			this.m_lblEquals.Size = ((System.Drawing.Size)(resources.GetObject("m_lblEquals.Size")));
			this.m_lblEquals.TabIndex = ((int)(resources.GetObject("m_lblEquals.TabIndex")));
			this.m_lblEquals.Text = resources.GetString("m_lblEquals.Text");
			this.m_lblEquals.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblEquals.TextAlign")));
			this.m_lblEquals.Visible = ((bool)(resources.GetObject("m_lblEquals.Visible")));
			this.m_lblEquals.XRiteFontSize = XRite.UI.EFontSize.FONT_31;
			this.m_lblEquals.XRiteFontType = XRite.UI.EFontType.NORMAL;
			// 
			// m_lblInkWellBottom
			// 
			this.m_lblInkWellBottom.AccessibleDescription = resources.GetString("m_lblInkWellBottom.AccessibleDescription");
			this.m_lblInkWellBottom.AccessibleName = resources.GetString("m_lblInkWellBottom.AccessibleName");
			this.m_lblInkWellBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblInkWellBottom.Anchor")));
			this.m_lblInkWellBottom.AutoSize = ((bool)(resources.GetObject("m_lblInkWellBottom.AutoSize")));
			this.m_lblInkWellBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_lblInkWellBottom.BorderColor = System.Drawing.Color.Red;
			this.m_lblInkWellBottom.CausesValidation = false;
			this.m_lblInkWellBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblInkWellBottom.Dock")));
			this.m_lblInkWellBottom.Enabled = ((bool)(resources.GetObject("m_lblInkWellBottom.Enabled")));
			this.m_lblInkWellBottom.Font = ((System.Drawing.Font)(resources.GetObject("m_lblInkWellBottom.Font")));
			this.m_lblInkWellBottom.ForeColor = System.Drawing.Color.Black;
			this.m_lblInkWellBottom.Image = ((System.Drawing.Image)(resources.GetObject("m_lblInkWellBottom.Image")));
			this.m_lblInkWellBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWellBottom.ImageAlign")));
			this.m_lblInkWellBottom.ImageIndex = ((int)(resources.GetObject("m_lblInkWellBottom.ImageIndex")));
			this.m_lblInkWellBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblInkWellBottom.ImeMode")));
			this.m_lblInkWellBottom.Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWellBottom.Location")));
			this.m_lblInkWellBottom.Name = "m_lblInkWellBottom";
			this.m_lblInkWellBottom.PaintBorder = false;
			this.m_lblInkWellBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblInkWellBottom.RightToLeft")));
			this.m_lblInkWellBottom.Size = ((System.Drawing.Size)(resources.GetObject("m_lblInkWellBottom.Size")));
			this.m_lblInkWellBottom.TabIndex = ((int)(resources.GetObject("m_lblInkWellBottom.TabIndex")));
			this.m_lblInkWellBottom.Text = resources.GetString("m_lblInkWellBottom.Text");
			this.m_lblInkWellBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWellBottom.TextAlign")));
			this.m_lblInkWellBottom.Visible = ((bool)(resources.GetObject("m_lblInkWellBottom.Visible")));
			this.m_lblInkWellBottom.XRiteFontSize = XRite.UI.EFontSize.FONT_14;
			this.m_lblInkWellBottom.XRiteFontType = XRite.UI.EFontType.NORMAL;
			// 
			// m_lblInkWellTop
			// 
			this.m_lblInkWellTop.AccessibleDescription = resources.GetString("m_lblInkWellTop.AccessibleDescription");
			this.m_lblInkWellTop.AccessibleName = resources.GetString("m_lblInkWellTop.AccessibleName");
			this.m_lblInkWellTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblInkWellTop.Anchor")));
			this.m_lblInkWellTop.AutoSize = ((bool)(resources.GetObject("m_lblInkWellTop.AutoSize")));
			this.m_lblInkWellTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_lblInkWellTop.BorderColor = System.Drawing.Color.Red;
			this.m_lblInkWellTop.CausesValidation = false;
			this.m_lblInkWellTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblInkWellTop.Dock")));
			this.m_lblInkWellTop.Enabled = ((bool)(resources.GetObject("m_lblInkWellTop.Enabled")));
			this.m_lblInkWellTop.Font = ((System.Drawing.Font)(resources.GetObject("m_lblInkWellTop.Font")));
			this.m_lblInkWellTop.ForeColor = System.Drawing.Color.Black;
			this.m_lblInkWellTop.Image = ((System.Drawing.Image)(resources.GetObject("m_lblInkWellTop.Image")));
			this.m_lblInkWellTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWellTop.ImageAlign")));
			this.m_lblInkWellTop.ImageIndex = ((int)(resources.GetObject("m_lblInkWellTop.ImageIndex")));
			this.m_lblInkWellTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblInkWellTop.ImeMode")));
			this.m_lblInkWellTop.Location = ((System.Drawing.Point)(resources.GetObject("m_lblInkWellTop.Location")));
			this.m_lblInkWellTop.Name = "m_lblInkWellTop";
			this.m_lblInkWellTop.PaintBorder = false;
			this.m_lblInkWellTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblInkWellTop.RightToLeft")));
			this.m_lblInkWellTop.Size = ((System.Drawing.Size)(resources.GetObject("m_lblInkWellTop.Size")));
			this.m_lblInkWellTop.TabIndex = ((int)(resources.GetObject("m_lblInkWellTop.TabIndex")));
			this.m_lblInkWellTop.Text = resources.GetString("m_lblInkWellTop.Text");
			this.m_lblInkWellTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblInkWellTop.TextAlign")));
			this.m_lblInkWellTop.Visible = ((bool)(resources.GetObject("m_lblInkWellTop.Visible")));
			this.m_lblInkWellTop.XRiteFontSize = XRite.UI.EFontSize.FONT_14;
			this.m_lblInkWellTop.XRiteFontType = XRite.UI.EFontType.NORMAL;
			// 
			// DlgCreateOverprint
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
			this.Controls.Add(this.m_lblInkWellTop);
			this.Controls.Add(this.m_lblInkWellBottom);
			this.Controls.Add(this.m_lblEquals);
			this.Controls.Add(this.m_lblPlus);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_btnInkWellOverPrint);
			this.Controls.Add(this.m_btnInkWellBottom);
			this.Controls.Add(this.m_btnInkWellTop);
			this.Controls.Add(this.m_lbTargetColor);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DlgCreateOverprint";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowHelpButton = true;
			this.SizeOfDialog = new System.Drawing.Size(700, 664);
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.m_btnClose, 0);
			this.Controls.SetChildIndex(this.m_lblClose, 0);
			this.Controls.SetChildIndex(this.m_lbTargetColor, 0);
			this.Controls.SetChildIndex(this.m_btnInkWellTop, 0);
			this.Controls.SetChildIndex(this.m_btnInkWellBottom, 0);
			this.Controls.SetChildIndex(this.m_btnInkWellOverPrint, 0);
			this.Controls.SetChildIndex(this.m_btnOK, 0);
			this.Controls.SetChildIndex(this.m_lblPlus, 0);
			this.Controls.SetChildIndex(this.m_lblEquals, 0);
			this.Controls.SetChildIndex(this.m_lblInkWellBottom, 0);
			this.Controls.SetChildIndex(this.m_lblInkWellTop, 0);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor

		/// <summary>
		/// The flag lets derived dialogs skip the resolution adjustment; the public constructor
		/// always passes true.
		/// </summary>
		protected DlgCreateOverprint(bool bResize)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// initialize text
			this.m_lbTargetColor.ListBoxTitle = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString( "TARGET COLOR" );
			base.TitleText = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString( "INK SELECTION" );

			// adjust dialog to the user's resolution
			if ( bResize ) 
			{
				base.AdjustFormToUsersResolution();			
			}
			// register help
			XRite.Help.UI.HelpEvent he = ATSIICore.Help.HelpHelper.CreateHelpEvent( this.GetType(), this, "TE_PickTarget_InkSelection.htm" );
			// Hooks the template's help event to open the ink selection help page for this dialog
			// type.
			base.eOnHelpEvent += new DlgTemplate.OnHelpEvent( he.DisplayHelpDialog );
		}

		public DlgCreateOverprint() : this( true )
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the underlying business logic.
		/// </summary>
		/// <param name="businessLogic">CreateOverprintBusinessLogic</param>
		/// <returns>void</returns>
		public void SetModel( CreateOverprintBusinessLogic businessLogic)
		{
			// Rejects null before any list is created, so InitUI never runs without business
			// logic.
			if( businessLogic == null)
			{
				throw new ArgumentNullException("model");
			}

			m_CreateOverprintBusinessLogic = businessLogic;

			// Both lists are replaced on each call, so calling SetModel again does not append the
			// same wells twice.
			m_btnInkWells = new ArrayList();
			m_lblInkWells = new ArrayList();

			InitUI();
		}

		/// <summary>
		/// Sets the array list of ink well buttons.
		/// </summary>
		/// <param></param>
		/// <returns>void</returns>
		protected virtual void SetInkWells()
		{            
			// Order defines the indexes shared with the business logic: bottom is 0 and top is 1.
			// Derived dialogs override this to supply other wells.
			m_btnInkWells.Add(m_btnInkWellBottom);
			m_btnInkWells.Add(m_btnInkWellTop);
		}

		/// <summary>
		///Sets the labels used on the dialog.
		/// </summary>
		/// <param></param>
		/// <returns>void</returns>
		protected virtual void SetLabels()
		{
			// Kept in the same order as the wells so label i belongs to well i.
			m_lblInkWells.Add(m_lblInkWellBottom);
			m_lblInkWells.Add(m_lblInkWellTop);
		}

		/// <summary>
		/// Initializes dialog elements.
		/// </summary>
		/// <param></param>
		/// <returns>void</returns>
		private void InitUI()
		{
			// Sets the ink wells and lables.
			SetInkWells();
			SetLabels();

			if( m_CreateOverprintBusinessLogic.HasInkWellLabels()  )
			{
				string [] vectLabel = m_CreateOverprintBusinessLogic.GetInkWellLabels();

				// Each label index from the business logic must exist in m_lblInkWells; the
				// ArrayList indexer throws for one past its count.
				for(int i = 0; i < vectLabel.Length; i++)
				{
					((ScalableLabel) m_lblInkWells[i]).Text = vectLabel[i];
				}
			}

			//set current selected ink well
			SelectCurrentInkWell();

			// Add target colors to list box.
			foreach(IColorContainer icc in m_CreateOverprintBusinessLogic.GetArrIColorContainers())
			{
				// The list box holds the containers in the business logic's order, so the index
				// later passed to SetSelectedItem refers to this array.
				this.m_lbTargetColor.AddItem(icc);
			}

			// Disable OK button until all ink wells are filled.
			this.m_btnOK.Enabled = false;
			
			// Disable default help button.
			this.HelpButton = false;
		}

		/// <summary>
		/// Retrieves the index of the given ink well button.
		/// </summary>
		/// <param></param>
		/// <returns>int: the index or -1.</returns>
		protected virtual int GetInkWellIndex( XRite.UI.Scalable.Control.BtnInkWell btnInkWell)
		{
			for(int i = 0; i < this.m_btnInkWells.Count; i++)
			{
				if ( this.m_btnInkWells[i] == btnInkWell)
				{
					return i;
				}
			}

			return -1;			
		}
		
		/// <summary>
		/// Performs logic of changing ink wells selected
		/// </summary>
		/// <param></param>
		/// <returns>void</returns>
		protected virtual void SelectCurrentInkWell()
		{
			// get index from business logic
			int i = this.m_CreateOverprintBusinessLogic.SelectedIndex;

			//unselect all other wells
			RemoveAllOtherSelectedBut(i);

			// SelectedIndex must be a valid index into m_btnInkWells, or the indexer throws here.
			m_btnInkWellCurrentlySelected = (XRite.UI.Scalable.Control.BtnInkWell) m_btnInkWells[i];

			// select button
			if(m_btnInkWellCurrentlySelected.Selected == false)
			{
				// The flag is written only when it changes, leaving an already selected well
				// untouched.
				m_btnInkWellCurrentlySelected.Selected = true;
			}							
		}

		/// <summary>
		/// Unselects all wells except the one at the given index.
		/// </summary>
		/// <param>The index of the ink well which stays selected.</param>
		/// <returns>void</returns>
		protected void RemoveAllOtherSelectedBut(int iSelectedIndex)
		{
			// With two wells and index 1, only well 0 is set to unselected.
			for ( int i = 0; i < this.m_btnInkWells.Count; i++)
			{
				if ( i != iSelectedIndex)
				{
					((XRite.UI.Scalable.Control.BtnInkWell) m_btnInkWells[i]).Selected = false;
				}
			}			
		}

		#endregion methods

		#region methods - event handling
		/// <summary>
		/// The event that is called anytime a user clicks the ink wells.
		/// </summary>
		/// <param>object, the button pressed.</param>
		/// <param>EventArgs, not used.</param> 
		/// <returns>void</returns>
		protected void m_btnInkWell_Click(object sender, System.EventArgs e)
		{
			// The business logic chooses the index first; SelectCurrentInkWell then moves the
			// highlight to match it.
			this.m_CreateOverprintBusinessLogic.SelectInkWell( GetInkWellIndex( (XRite.UI.Scalable.Control.BtnInkWell) sender) );
			
			SelectCurrentInkWell();
		}

		/// <summary>
		/// The event that is called anytime a user clicks the list box.
		/// </summary>
		/// <param>object, the list box</param>
		/// <param>EventArgs, not used.</param> 
		/// <returns>void</returns>
		protected void m_lbTargetColor_ListBoxItemSelected(object sender, System.EventArgs e)
		{
			// set current selected color
			m_CreateOverprintBusinessLogic.SetSelectedItem( this.m_lbTargetColor.GetSelectedIndex()  );

			// Set color to current ink well.
			this.m_btnInkWellCurrentlySelected.InkColor = m_CreateOverprintBusinessLogic.GetCurrentColorContainer().GetColor();

			// Move selection to the next ink well.
			this.m_CreateOverprintBusinessLogic.SelectNextInkWell();
			// Re-syncing here makes the next list pick go to whichever well the business logic now
			// reports as selected.
			this.SelectCurrentInkWell();

			// Check to see if were ready to create overprint.
			if(m_CreateOverprintBusinessLogic.AreAllInkWellsFilled() )
			{
				// create an overprint and display it
				m_btnInkWellOverPrint.InkColor = m_CreateOverprintBusinessLogic.CreateColorContainer().GetColor();

				// enable the OK button
				m_btnOK.Enabled = true;
			}
		}

		/// <summary>
		/// Called when the user clicks the ok button.  
		/// This event closes the form with a return value of OK.
		/// </summary>
		/// <param>object, not used.</param>
		/// <param>EventArgs, not used.</param> 
		/// <returns>void</returns>
		protected void m_btnOK_Click(object sender, System.EventArgs e)
		{
			// close dialog with ok result
			this.DialogResult = DialogResult.OK;
			// DialogResult is set before Close so the caller reads OK from the closed dialog.
			this.Close();
		}

		#endregion event handling

	}
}
