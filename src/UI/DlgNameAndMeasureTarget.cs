/*
 * Dialog that lets the user name a target and capture its color, showing L*a*b*, C/h, four density
 * values and an ink-well swatch. Measurements arrive by two routes: handheld device events through
 * OnHandheldEvent, and Capricorn paper measurements through OnCapricornPaperMeasurement. Both
 * routes hand the work to the form's creating thread, rebuild m_ColorData, enable OK and refresh
 * the labels through UpdateColorDataFields. The illuminant/observer and density status, plus the
 * Capricorn helper and optics type for paper readings, must be set before a measurement arrives
 * because they feed ColorData construction. Closing or cancelling removes the handheld listener.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using ATSIICore;
using ATSIICore.Help;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.Measurement.Handheld;
using XRite.ColorMath;
using Handheld;
using XRite;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI;
using XRite.UI.Control;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Form;
using Util;

using XRite.Utility;

namespace TarTolEditor.UI
{
    /// <summary>
    /// Dialog used to name a target and measure its color.
    /// </summary>
    public class DlgNameAndMeasureTarget : DlgTemplate, INameAndMeasureTarget, INameAndColorData
    {
        private BtnKeyDoubleWidthGray m_btnOK;

        /// <summary>
        /// Raised only from OnMeasurePaperClicked; the click does no measuring itself, and results
        /// come back through OnCapricornPaperMeasurement.
        /// </summary>
        public event GenericEventHandler MeasurePaperEvent;

        private BtnInkWell m_btnInkWell;
        private ScalableLabel m_lblMeasure;
        private ScalableLabel scalableLabel1;
        private ScalableLabel m_lblLValue;
        private ScalableLabel m_lblaValue;
        private ScalableLabel scalableLabel4;
        private ScalableLabel m_lblbValue;
        private ScalableLabel scalableLabel6;
        private ScalableLabel m_lblCValue;
        private ScalableLabel scalableLabel8;
        private ScalableLabel m_lblHValue;
        private ScalableLabel scalableLabel10;
        private ScalableLabel m_lblMDensityVal;
        private ScalableLabel scalableLabel9;
        private ScalableLabel scalableLabel11;
        private ScalableLabel m_lblVDensityVal;
        private ScalableLabel scalableLabel13;
        private ScalableLabel m_lblYDensityVal;
        private ScalableLabel scalableLabel15;
        private ScalableLabel m_lblCDensityVal;
        private System.ComponentModel.IContainer components = null;
        private ScalableLabel scalableLabel17;
        private ScalableLabel scalableLabel18;
        private LibraryUI.NameUserControl m_nameUserControl;
        private BtnPaperSmallDark m_btnMeasurePaper;
        private ScalableLabel m_lblMeasurePaper;
        /// <summary>
        /// Stays null until the first measurement, so GetColorData returns null if the user never
        /// measured.
        /// </summary>
        private ColorData m_ColorData;
        /// <summary>
        /// Stored by SetEllumObsAndDensityStatus and passed into every ColorData built here;
        /// changing it does not touch an already built m_ColorData.
        /// </summary>
        private EIllumObs m_eIllumObs;
        private EDensityStatus m_eDensityStatus;
        /// <summary>
        /// Set by SetCapricornParams and dereferenced by OnCapricornPaperMeasurementUpdate, so it
        /// must be set before any paper measurement is delivered.
        /// </summary>
        private ICapricornColorDataHelper capricornColorDataHelper;
        private EOpticsType capricornOpticsType;
        /// <summary>
        /// Selects which ColorData constructor OnHandheldEventUpdate uses.
        /// </summary>
        private bool m_isCapricorn;

        /// <summary>
        /// Forwards subscriptions made through the INameAndColorData interface to the form's own
        /// Load event.
        /// </summary>
        event EventHandler INameAndColorData.Load
        {
            add { base.Load += value; }
            remove { base.Load -= value; }
        }

        #region Constructor and Destructors 
        /// <summary>
        /// Form constructor.
        /// </summary>
        public DlgNameAndMeasureTarget()
        {
            InitializeComponent();
            // The paper-measure button and its label stay hidden unless a caller sets
            // ShowMeasurePaper to true.
            m_btnMeasurePaper.Visible = false;
            m_lblMeasurePaper.Visible = false;

            TitleText = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("ENTER TARGET NAME");

            AdjustFormToUsersResolution();
            // OK starts disabled and is enabled only by a measurement update, so the dialog cannot
            // return OK before m_ColorData is set.
            m_btnOK.Enabled = false;

            // Wires the dialog's help button to its own help topic.
            XRite.Help.UI.HelpEvent helpCallback = HelpHelper.CreateHelpEvent(GetType(), this, "TE_PickTarget_Target.htm");
            base.eOnHelpEvent += new OnHelpEvent(helpCallback.DisplayHelpDialog);
        }

        //Unit testing
        internal DlgNameAndMeasureTarget(bool justForTest)
        {
        }
        /// <summary>
        /// Clean up.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        // Generated Code: Special Region
        #region Windows Form Designer generated code
        /// <summary>
        /// Initial form creation
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgNameAndMeasureTarget));
            this.m_btnOK = new XRite.UI.Scalable.Control.BtnKeyDoubleWidthGray();
            this.m_btnInkWell = new XRite.UI.Scalable.Control.BtnInkWell();
            this.m_lblMeasure = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel1 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblLValue = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblaValue = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel4 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblbValue = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel6 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblCValue = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel8 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblHValue = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel10 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblMDensityVal = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel9 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel11 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblVDensityVal = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel13 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblYDensityVal = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel15 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblCDensityVal = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel17 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel18 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_nameUserControl = new LibraryUI.NameUserControl();
            this.m_btnMeasurePaper = new XRite.UI.Scalable.Control.BtnPaperSmallDark();
            this.m_lblMeasurePaper = new XRite.UI.Scalable.Control.ScalableLabel();
            this.SuspendLayout();
            // 
            // m_lblClose
            //
            resources.ApplyResources(this.m_lblClose, "m_lblClose");
            // 
            // m_btnClose
            //
            resources.ApplyResources(this.m_btnClose, "m_btnClose");
            // 
            // m_btnCancel
            //
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            // 
            // m_lblCancel
            //
            resources.ApplyResources(this.m_lblCancel, "m_lblCancel");
            // 
            // m_btnOK
            //
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnOK.Icon = null;
            this.m_btnOK.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnOK.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnOK.InActive = false;
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Selected = false;
            this.m_btnOK.TextVerticalCentered = true;
            this.m_btnOK.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOK.XRiteFontSize = ((XRite.UI.EFontSize)(9));
            this.m_btnOK.XRiteFontStyle = ((XRite.UI.EFontStyle)(0));
            this.m_btnOK.XRiteFontType = ((XRite.UI.EFontType)(0));
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnInkWell
            //
            this.m_btnInkWell.AllowSelection = false;
            resources.ApplyResources(this.m_btnInkWell, "m_btnInkWell");
            this.m_btnInkWell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnInkWell.ColorName = "";
            this.m_btnInkWell.Icon = null;
            this.m_btnInkWell.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnInkWell.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnInkWell.InActive = false;
            this.m_btnInkWell.InkColor = System.Drawing.Color.White;
            this.m_btnInkWell.InkWellOn = false;
            this.m_btnInkWell.Name = "m_btnInkWell";
            this.m_btnInkWell.Selected = false;
            this.m_btnInkWell.ShowInkWellLabel = false;
            this.m_btnInkWell.TextVerticalCentered = true;
            this.m_btnInkWell.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnInkWell.XRiteFontSize = ((XRite.UI.EFontSize)(6));
            this.m_btnInkWell.XRiteFontStyle = ((XRite.UI.EFontStyle)(0));
            this.m_btnInkWell.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblMeasure
            //
            this.m_lblMeasure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblMeasure.BorderColor = System.Drawing.Color.Red;
            this.m_lblMeasure.CausesValidation = false;
            resources.ApplyResources(this.m_lblMeasure, "m_lblMeasure");
            this.m_lblMeasure.ForeColor = System.Drawing.Color.Black;
            this.m_lblMeasure.Name = "m_lblMeasure";
            this.m_lblMeasure.PaintBorder = false;
            this.m_lblMeasure.XRiteFontSize = ((XRite.UI.EFontSize)(9));
            this.m_lblMeasure.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel1
            //
            this.scalableLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel1.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel1.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel1, "scalableLabel1");
            this.scalableLabel1.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel1.Name = "scalableLabel1";
            this.scalableLabel1.PaintBorder = false;
            this.scalableLabel1.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel1.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblLValue
            //
            this.m_lblLValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblLValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblLValue.CausesValidation = false;
            resources.ApplyResources(this.m_lblLValue, "m_lblLValue");
            this.m_lblLValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblLValue.Name = "m_lblLValue";
            this.m_lblLValue.PaintBorder = false;
            this.m_lblLValue.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblLValue.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblaValue
            //
            this.m_lblaValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblaValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblaValue.CausesValidation = false;
            resources.ApplyResources(this.m_lblaValue, "m_lblaValue");
            this.m_lblaValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblaValue.Name = "m_lblaValue";
            this.m_lblaValue.PaintBorder = false;
            this.m_lblaValue.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblaValue.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel4
            //
            this.scalableLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel4.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel4.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel4, "scalableLabel4");
            this.scalableLabel4.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel4.Name = "scalableLabel4";
            this.scalableLabel4.PaintBorder = false;
            this.scalableLabel4.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel4.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblbValue
            //
            this.m_lblbValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblbValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblbValue.CausesValidation = false;
            resources.ApplyResources(this.m_lblbValue, "m_lblbValue");
            this.m_lblbValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblbValue.Name = "m_lblbValue";
            this.m_lblbValue.PaintBorder = false;
            this.m_lblbValue.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblbValue.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel6
            //
            this.scalableLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel6.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel6.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel6, "scalableLabel6");
            this.scalableLabel6.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel6.Name = "scalableLabel6";
            this.scalableLabel6.PaintBorder = false;
            this.scalableLabel6.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel6.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblCValue
            //
            this.m_lblCValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblCValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblCValue.CausesValidation = false;
            resources.ApplyResources(this.m_lblCValue, "m_lblCValue");
            this.m_lblCValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblCValue.Name = "m_lblCValue";
            this.m_lblCValue.PaintBorder = false;
            this.m_lblCValue.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblCValue.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel8
            //
            this.scalableLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel8.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel8.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel8, "scalableLabel8");
            this.scalableLabel8.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel8.Name = "scalableLabel8";
            this.scalableLabel8.PaintBorder = false;
            this.scalableLabel8.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel8.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblHValue
            //
            this.m_lblHValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblHValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblHValue.CausesValidation = false;
            resources.ApplyResources(this.m_lblHValue, "m_lblHValue");
            this.m_lblHValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblHValue.Name = "m_lblHValue";
            this.m_lblHValue.PaintBorder = false;
            this.m_lblHValue.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblHValue.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel10
            //
            this.scalableLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel10.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel10.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel10, "scalableLabel10");
            this.scalableLabel10.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel10.Name = "scalableLabel10";
            this.scalableLabel10.PaintBorder = false;
            this.scalableLabel10.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel10.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblMDensityVal
            //
            this.m_lblMDensityVal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblMDensityVal.BorderColor = System.Drawing.Color.Red;
            this.m_lblMDensityVal.CausesValidation = false;
            resources.ApplyResources(this.m_lblMDensityVal, "m_lblMDensityVal");
            this.m_lblMDensityVal.ForeColor = System.Drawing.Color.Black;
            this.m_lblMDensityVal.Name = "m_lblMDensityVal";
            this.m_lblMDensityVal.PaintBorder = false;
            this.m_lblMDensityVal.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblMDensityVal.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel9
            //
            this.scalableLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel9.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel9.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel9, "scalableLabel9");
            this.scalableLabel9.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel9.Name = "scalableLabel9";
            this.scalableLabel9.PaintBorder = false;
            this.scalableLabel9.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel9.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel11
            //
            this.scalableLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel11.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel11.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel11, "scalableLabel11");
            this.scalableLabel11.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel11.Name = "scalableLabel11";
            this.scalableLabel11.PaintBorder = false;
            this.scalableLabel11.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel11.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblVDensityVal
            //
            this.m_lblVDensityVal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblVDensityVal.BorderColor = System.Drawing.Color.Red;
            this.m_lblVDensityVal.CausesValidation = false;
            resources.ApplyResources(this.m_lblVDensityVal, "m_lblVDensityVal");
            this.m_lblVDensityVal.ForeColor = System.Drawing.Color.Black;
            this.m_lblVDensityVal.Name = "m_lblVDensityVal";
            this.m_lblVDensityVal.PaintBorder = false;
            this.m_lblVDensityVal.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblVDensityVal.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel13
            //
            this.scalableLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel13.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel13.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel13, "scalableLabel13");
            this.scalableLabel13.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel13.Name = "scalableLabel13";
            this.scalableLabel13.PaintBorder = false;
            this.scalableLabel13.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel13.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblYDensityVal
            //
            this.m_lblYDensityVal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblYDensityVal.BorderColor = System.Drawing.Color.Red;
            this.m_lblYDensityVal.CausesValidation = false;
            resources.ApplyResources(this.m_lblYDensityVal, "m_lblYDensityVal");
            this.m_lblYDensityVal.ForeColor = System.Drawing.Color.Black;
            this.m_lblYDensityVal.Name = "m_lblYDensityVal";
            this.m_lblYDensityVal.PaintBorder = false;
            this.m_lblYDensityVal.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblYDensityVal.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel15
            //
            this.scalableLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel15.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel15.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel15, "scalableLabel15");
            this.scalableLabel15.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel15.Name = "scalableLabel15";
            this.scalableLabel15.PaintBorder = false;
            this.scalableLabel15.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel15.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_lblCDensityVal
            //
            this.m_lblCDensityVal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblCDensityVal.BorderColor = System.Drawing.Color.Red;
            this.m_lblCDensityVal.CausesValidation = false;
            resources.ApplyResources(this.m_lblCDensityVal, "m_lblCDensityVal");
            this.m_lblCDensityVal.ForeColor = System.Drawing.Color.Black;
            this.m_lblCDensityVal.Name = "m_lblCDensityVal";
            this.m_lblCDensityVal.PaintBorder = false;
            this.m_lblCDensityVal.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblCDensityVal.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel17
            //
            this.scalableLabel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel17.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel17.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel17, "scalableLabel17");
            this.scalableLabel17.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel17.Name = "scalableLabel17";
            this.scalableLabel17.PaintBorder = false;
            this.scalableLabel17.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel17.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // scalableLabel18
            //
            this.scalableLabel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.scalableLabel18.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel18.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel18, "scalableLabel18");
            this.scalableLabel18.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel18.Name = "scalableLabel18";
            this.scalableLabel18.PaintBorder = false;
            this.scalableLabel18.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.scalableLabel18.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // m_nameUserControl
            //
            resources.ApplyResources(this.m_nameUserControl, "m_nameUserControl");
            this.m_nameUserControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_nameUserControl.BackGroundImageSelected = null;
            this.m_nameUserControl.BackGroundImageUnSelected = null;
            this.m_nameUserControl.ItemName = "";
            this.m_nameUserControl.ItemNameTextBoxEnabled = true;
            this.m_nameUserControl.Name = "m_nameUserControl";
            this.m_nameUserControl.Selected = false;
            // 
            // m_btnMeasurePaper
            //
            resources.ApplyResources(this.m_btnMeasurePaper, "m_btnMeasurePaper");
            this.m_btnMeasurePaper.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMeasurePaper.Icon = null;
            this.m_btnMeasurePaper.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnMeasurePaper.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnMeasurePaper.InActive = false;
            this.m_btnMeasurePaper.Name = "m_btnMeasurePaper";
            this.m_btnMeasurePaper.Selected = false;
            this.m_btnMeasurePaper.TextVerticalCentered = true;
            this.m_btnMeasurePaper.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnMeasurePaper.XRiteFontSize = ((XRite.UI.EFontSize)(5));
            this.m_btnMeasurePaper.XRiteFontStyle = ((XRite.UI.EFontStyle)(0));
            this.m_btnMeasurePaper.XRiteFontType = ((XRite.UI.EFontType)(0));
            this.m_btnMeasurePaper.Click += new System.EventHandler(this.OnMeasurePaperClicked);
            // 
            // m_lblMeasurePaper
            //
            this.m_lblMeasurePaper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblMeasurePaper.BorderColor = System.Drawing.Color.Red;
            this.m_lblMeasurePaper.CausesValidation = false;
            resources.ApplyResources(this.m_lblMeasurePaper, "m_lblMeasurePaper");
            this.m_lblMeasurePaper.ForeColor = System.Drawing.Color.Black;
            this.m_lblMeasurePaper.Name = "m_lblMeasurePaper";
            this.m_lblMeasurePaper.PaintBorder = false;
            this.m_lblMeasurePaper.XRiteFontSize = ((XRite.UI.EFontSize)(7));
            this.m_lblMeasurePaper.XRiteFontType = ((XRite.UI.EFontType)(0));
            // 
            // DlgNameAndMeasureTarget
            //
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.CancelMode = true;
            resources.ApplyResources(this, "$this");
            this.CloseMode = false;
            this.Controls.Add(this.m_lblMeasurePaper);
            this.Controls.Add(this.m_btnMeasurePaper);
            this.Controls.Add(this.m_nameUserControl);
            this.Controls.Add(this.m_btnInkWell);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_lblMeasure);
            this.Controls.Add(this.scalableLabel1);
            this.Controls.Add(this.m_lblLValue);
            this.Controls.Add(this.m_lblaValue);
            this.Controls.Add(this.scalableLabel4);
            this.Controls.Add(this.m_lblbValue);
            this.Controls.Add(this.scalableLabel6);
            this.Controls.Add(this.m_lblCValue);
            this.Controls.Add(this.scalableLabel8);
            this.Controls.Add(this.m_lblHValue);
            this.Controls.Add(this.scalableLabel10);
            this.Controls.Add(this.m_lblMDensityVal);
            this.Controls.Add(this.scalableLabel9);
            this.Controls.Add(this.scalableLabel11);
            this.Controls.Add(this.m_lblVDensityVal);
            this.Controls.Add(this.scalableLabel13);
            this.Controls.Add(this.m_lblYDensityVal);
            this.Controls.Add(this.scalableLabel15);
            this.Controls.Add(this.m_lblCDensityVal);
            this.Controls.Add(this.scalableLabel17);
            this.Controls.Add(this.scalableLabel18);
            this.KeyPreview = true;
            this.Name = "DlgNameAndMeasureTarget";
            this.ShowHelpButton = true;
            this.SizeOfDialog = new System.Drawing.Size(675, 629);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_lblCancel, 0);
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_lblClose, 0);
            this.Controls.SetChildIndex(this.scalableLabel18, 0);
            this.Controls.SetChildIndex(this.scalableLabel17, 0);
            this.Controls.SetChildIndex(this.m_lblCDensityVal, 0);
            this.Controls.SetChildIndex(this.scalableLabel15, 0);
            this.Controls.SetChildIndex(this.m_lblYDensityVal, 0);
            this.Controls.SetChildIndex(this.scalableLabel13, 0);
            this.Controls.SetChildIndex(this.m_lblVDensityVal, 0);
            this.Controls.SetChildIndex(this.scalableLabel11, 0);
            this.Controls.SetChildIndex(this.scalableLabel9, 0);
            this.Controls.SetChildIndex(this.m_lblMDensityVal, 0);
            this.Controls.SetChildIndex(this.scalableLabel10, 0);
            this.Controls.SetChildIndex(this.m_lblHValue, 0);
            this.Controls.SetChildIndex(this.scalableLabel8, 0);
            this.Controls.SetChildIndex(this.m_lblCValue, 0);
            this.Controls.SetChildIndex(this.scalableLabel6, 0);
            this.Controls.SetChildIndex(this.m_lblbValue, 0);
            this.Controls.SetChildIndex(this.scalableLabel4, 0);
            this.Controls.SetChildIndex(this.m_lblaValue, 0);
            this.Controls.SetChildIndex(this.m_lblLValue, 0);
            this.Controls.SetChildIndex(this.scalableLabel1, 0);
            this.Controls.SetChildIndex(this.m_lblMeasure, 0);
            this.Controls.SetChildIndex(this.m_btnOK, 0);
            this.Controls.SetChildIndex(this.m_btnInkWell, 0);
            this.Controls.SetChildIndex(this.m_nameUserControl, 0);
            this.Controls.SetChildIndex(this.m_btnMeasurePaper, 0);
            this.Controls.SetChildIndex(this.m_lblMeasurePaper, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Dialog Box Button Events and Functions
        /// <summary>
        /// This method function is called when OK button is clicked.
        /// </summary>
        /// <param name="sender">Object calling this method.</param>
        /// <param name="e">EventArgs</param>
        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            // The button's selected state is cleared before closing; OnClose then also removes the
            // handheld listener.
            m_btnOK.Selected = false;
            DialogResult = DialogResult.OK;
            OnClose(sender, e);
        }

        /// <summary>
        /// This method sets the illuminant/observer and density status to use when measuring.
        /// </summary>
        /// <param name="illumObs">Illuminant and observer.</param>
        /// <param name="densityStatus">Density status.</param>
        /// <param name="isCapricorn">True when measuring with a Capricorn device.</param>
        public void SetEllumObsAndDensityStatus(EIllumObs illumObs, EDensityStatus densityStatus, bool isCapricorn)
        {
            // Affects only measurements that arrive after this call.
            m_eIllumObs = illumObs;
            m_eDensityStatus = densityStatus;
            m_isCapricorn = isCapricorn;
        }

        /// <summary>
        /// Supplies what OnCapricornPaperMeasurementUpdate needs to turn a paper measurement into
        /// ColorData.
        /// </summary>
        public void SetCapricornParams(ICapricornColorDataHelper colorDataHelper, EOpticsType opticsType)
        {
            capricornColorDataHelper = colorDataHelper;
            capricornOpticsType = opticsType;
        }

        /// <summary>
        /// Method that updates the color fields from a measured paper.
        /// </summary>
        /// <param name="measuredpaper">Measured paper from capricorn</param>
        public void OnCapricornPaperMeasurement(TCapricornPaperMeasurement measuredpaper)
        {
            // The update runs through ExecuteOnCreateThread so the labels, OK button and swatch
            // are changed from the form's creating thread.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
            {
                OnCapricornPaperMeasurementUpdate(measuredpaper);
            }));
        }

        /// <summary>
        /// Write-only; visibility is toggled on the creating thread for both the button and its
        /// label together.
        /// </summary>
        public virtual bool ShowMeasurePaper
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    m_btnMeasurePaper.Visible = value;
                    m_lblMeasurePaper.Visible = value;
                }));
            }
        }

        /// <summary>
        /// Method that updates the color fields from a measured paper.
        /// </summary>
        /// <param name="measuredpaper">Measured paper from capricorn</param>
        private void OnCapricornPaperMeasurementUpdate(TCapricornPaperMeasurement measuredpaper)
        {
            // construct ColorData object from the paper measurement
            m_ColorData = capricornColorDataHelper.CreateColorDataFromPaperMeasurement(measuredpaper,
                m_eIllumObs, m_eDensityStatus, capricornOpticsType);
            // The check only matters for the first measurement; later ones find OK already
            // enabled.
            if (!m_btnOK.Enabled)
            {
                // enable the OK button after the first measurement
                m_btnOK.Enabled = true;
            }

            UpdateColorDataFields();
        }


        #endregion

        /// <summary>
        /// This method updates the LAB, CH and Density fields in the dialgo box.
        /// </summary>
        private void UpdateColorDataFields()
        {
            // "{0:F}" formats fixed-point with the culture's default decimal digits, e.g. L =
            // 52.3456 shows as 52.35 where that default is two.
            CIELABCOORD cieLabCoord = m_ColorData.GetLab();
            m_lblLValue.Text = String.Format("{0:F}", cieLabCoord.L);
            m_lblaValue.Text = String.Format("{0:F}", cieLabCoord.a);
            m_lblbValue.Text = String.Format("{0:F}", cieLabCoord.b);

            // Chroma and hue are derived from the same Lab values, so they always match the L, a,
            // b shown; by the standard conversion, a = 3 and b = 4 give C = 5.
            CIELCHCOORD cieLChCoord = ColorLib.CIELabToCIELCh(ref cieLabCoord);
            m_lblCValue.Text = String.Format("{0:F}", cieLChCoord.C);
            m_lblHValue.Text = String.Format("{0:F}", cieLChCoord.h);

            //Set Density fields
            DENSITYSTRUCT colorDataDensity = m_ColorData.GetDensity();
            m_lblVDensityVal.Text = String.Format("{0:F}", colorDataDensity.v);
            m_lblCDensityVal.Text = String.Format("{0:F}", colorDataDensity.c);
            m_lblMDensityVal.Text = String.Format("{0:F}", colorDataDensity.m);
            m_lblYDensityVal.Text = String.Format("{0:F}", colorDataDensity.y);

            // Switching the swatch on here means it stays blank until the first measurement.
            m_btnInkWell.InkWellOn = true;
            m_btnInkWell.InkColor = Util.ColorUtility.GetDisplayColor(m_ColorData);

        }

        /// <summary>
        /// This method function is called when the hand held device triggers
        /// an event, when a measurement is made.
        /// </summary>
        /// <param name="e">EventHandheldArgs</param>
        public bool OnHandheldEvent(EventHandheld e)
        {
            // Returns true once the update has been handed to the creating thread; any exception
            // caught here is shown in an error dialog, also on that thread, and false is returned
            // to the device caller.
            try
            {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
            {
                OnHandheldEventUpdate(e);
            }));
            return true;
            }
            catch (Exception X)
            {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
            {
                DlgError dlg = new DlgError(X);
                dlg.ShowDialog();
            }));
                return false;
            }
        }

        /// <summary>
        /// This method updates the  LAB, CH and Density fields in the FormRITarget Measurement Dialog.
        /// This method is called from OnHandheldEvent.
        /// </summary>
        /// <param name="e">EventHandheldArgs</param>
        private void OnHandheldEventUpdate(EventHandheld e)
        {
            // For Capricorn, density values and the polarization flag are taken from the
            // measurement; otherwise ColorData is built from the polarized and D65 reflectance
            // sets and computes its own values.
            if (m_isCapricorn)
            {
                m_ColorData = new ColorData(e.Data.GetReflectanceArray(), e.Data.MeasuredDensity.v,
                   e.Data.MeasuredDensity.c, e.Data.MeasuredDensity.m, e.Data.MeasuredDensity.y, m_eIllumObs, m_eDensityStatus,
                   e.Data.IsPolarizedDensity());

            }
            else
            {
                // construct ColorData object from the polarized and D65 reflection values
                m_ColorData = new ColorData(e.Data.GetReflectanceArray(),
                    e.Data.GetPolarizedRefls(), e.Data.GetD65Refls(), m_eIllumObs, m_eDensityStatus);
            }


            // Same rule as the paper path: the first measurement of either kind unlocks OK.
            if (!m_btnOK.Enabled)
            {
                // enable the OK button after the first measurement
                m_btnOK.Enabled = true;
            }

            // Refreshes every displayed value from the new m_ColorData.
            UpdateColorDataFields();
        }


        /// <summary>
        /// This method returns this dialog box's ColorData object.
        /// </summary>
        /// <returns>ColorData object.</returns>
        public ColorData GetColorData()
        {
            // Returns the most recent measurement only; each new one replaces the previous object.
            return m_ColorData;
        }

        /// <summary>
        /// Exposes the name control through its interface so callers can read or edit the entered
        /// name.
        /// </summary>
        public virtual LibraryUI.INameUserControl NameUserControl
        {
            get
            {
                return m_nameUserControl;
            }
        }


        /// <summary>
        /// This method function is called to remove hand held device event handlers.
        /// </summary>
        private void RemoveHandlers()
        {
            // A new delegate over the same instance method compares equal to one registered for
            // OnHandheldEvent on this dialog, so removal works without keeping the original
            // delegate.
            HandheldDeviceManager.GetInstance().RemoveHandheldListener(new HandheldDelegate(OnHandheldEvent));
        }


        /// <summary>
        /// This method function is called to close the dialog box derived from this class.
        /// </summary>
        /// <param name="sender">Object calling this method.</param>
        /// <param name="e">EventArgs</param>
        protected override void OnClose(object sender, System.EventArgs e)
        {
            // The listener is removed before the base close, so no further device events reach a
            // closing form.
            RemoveHandlers();
            base.OnClose(sender, e);
        }


        /// <summary>
        /// This method function is called to cancel dialog box changes and close the dialog box derived from this class.
        /// </summary>
        /// <param name="sender">Object calling this method.</param>
        /// <param name="e">EventArgs</param>
        protected override void OnCancel(object sender, System.EventArgs e)
        {
            // Cancel removes the listener too; without it a cancelled dialog would keep receiving
            // handheld events.
            RemoveHandlers();
            base.OnCancel(sender, e);
        }


        public void FireEditBoxClick()
        {
            // Forwards to the name control, letting callers trigger its edit-box click as if the
            // user had clicked it.
            m_nameUserControl.FireEditBoxClick();
        }

        /// <summary>
        /// This method responds to the btnMeasurePaper click
        /// by raising the MeasurePaperEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMeasurePaperClicked(object sender, EventArgs e)
        {
            // Fires the event first and then clears the button's selected state so it does not
            // stay highlighted.
            GenericEventHandlerHelper.FireEvent(this.MeasurePaperEvent);
            m_btnMeasurePaper.Selected = false;
        }


    }
}
