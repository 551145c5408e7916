/*
 * Holds a fixed number of ink wells, each filled from a list of available target colors, and a
 * cursor on the well being edited. A caller moves the cursor with SelectInkWell or
 * SelectNextInkWell, and fills the selected well with SetSelectedItem by index into the list. Once
 * AreAllInkWellsFilled is true, the caller calls CreateColorContainer, which builds the mixed
 * TargetColor and keeps it for GetTargetColor(). Subclasses choose the number of wells through the
 * protected constructor and override CreateTargetColor; the public constructor uses two wells and
 * a plain overprint.
 */
using System;
using System.Collections;

using ATSIICore.Targets;
using XRite.ColorContainer;

namespace TarTolEditor.UI
{
    public class CreateOverprintBusinessLogic
    {
        /// <summary>
        /// Length is fixed at construction; an entry stays null until SetSelectedItem fills it.
        /// </summary>
        private TargetColor[] m_arrInkWells;

        /// <summary>
        /// The caller's list is kept by reference, not copied, and GetArrIColorContainers returns
        /// it.
        /// </summary>
        private ArrayList m_arrTargetColors;

        private int m_iCurrentInkWellIndex;

        /// <summary>
        /// Null until CreateColorContainer runs.
        /// </summary>
        private TargetColor m_TargetColor;

        private readonly int m_iItemsInMixture;

        protected CreateOverprintBusinessLogic(ArrayList arrTargetColors, int iItemsInMixture)
        {
            if (arrTargetColors == null)
            {
                throw new ArgumentNullException("arrTargetColors");
            }

            m_arrTargetColors = arrTargetColors;

            m_iItemsInMixture = iItemsInMixture;

            m_arrInkWells = new TargetColor[ItemsInMixture];

            m_iCurrentInkWellIndex = 0;
        }

        public CreateOverprintBusinessLogic(ArrayList arrTargetColors)
            : this(arrTargetColors, 2)
        {
        }

        public virtual int ItemsInMixture
        {
            get
            {
                return m_iItemsInMixture;
            }
        }

        public virtual bool HasInkWellLabels()
        {
            return false;
        }

        public virtual string[] GetInkWellLabels()
        {
            return null;
        }

        /// <summary>
        /// Also returns true when there are no wells.
        /// </summary>
        public virtual bool AreAllInkWellsFilled()
        {
            for (int i = 0; i < m_arrInkWells.Length; i++)
            {
                if (m_arrInkWells[i] == null)
                {
                    return false;
                }
            }

            return true;
        }

        protected TargetColor GetCurrentTargetColor()
        {
            return GetTargetColor(SelectedIndex);
        }

        public virtual IColorContainer GetCurrentColorContainer()
        {
            return GetCurrentTargetColor();
        }

        /// <summary>
        /// Replaces whatever the selected well held before, and does not move the selection. An
        /// index outside the list, or an entry that is not a TargetColor, throws.
        /// </summary>
        public virtual void SetSelectedItem(int iIndex)
        {
            m_arrInkWells[SelectedIndex] = (TargetColor)m_arrTargetColors[iIndex];
        }

        /// <summary>
        /// Throws until CreateColorContainer has run at least once.
        /// </summary>
        public virtual TargetColor GetTargetColor()
        {
            if (m_TargetColor == null)
            {
                throw (
                    new ApplicationException(
                        ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString(
                            "CreateOverprintBusinessLogic.No TargetColor was loaded")));
            }
            return m_TargetColor;
        }

        public int SelectedIndex
        {
            get
            {
                return m_iCurrentInkWellIndex;
            }
        }

        public virtual ArrayList GetArrIColorContainers()
        {
            return m_arrTargetColors;
        }

        /// <summary>
        /// Stops at the last well and does not wrap. With two wells, index 0 goes to 1, and 1 stays
        /// at 1.
        /// </summary>
        public virtual void SelectNextInkWell()
        {
            if (SelectedIndex < m_arrInkWells.Length-1)
            {
                SelectInkWell(SelectedIndex + 1);
            }
        }

        public virtual void SelectInkWell(int inkWellIndex)
        {
            if (inkWellIndex < 0
            ||  inkWellIndex >= ItemsInMixture)
            {
                throw new ArgumentException("inkWellIndex");
            }
            m_iCurrentInkWellIndex =  inkWellIndex;
        }

        protected virtual TargetColor CreateTargetColor()
        {
            TargetColor firstTarget = GetTargetColor(0);
            TargetColor secondTarget = GetTargetColor(1);
            return
                TargetColor.CreateOverprint(
                                            firstTarget.ColorGroupName,
                                            firstTarget.ColorName,
                                            firstTarget.ColorGroupName,
                                            firstTarget.ColorData,
                                            secondTarget.ColorName,
                                            secondTarget.ColorGroupName,
                                            secondTarget.ColorData);
        }
        /// <summary>
        /// Returns null for a well that has not been filled yet.
        /// </summary>
        protected virtual TargetColor GetTargetColor(int iIndex)
        {
            if (iIndex < 0
            ||  iIndex >= ItemsInMixture)
            {
                throw new ArgumentException("inkWellIndex");
            }
            return m_arrInkWells[iIndex];
        }

        /// <summary>
        /// Each call rebuilds the mixture from the current wells and replaces the cached result.
        /// </summary>
        public virtual IColorContainer CreateColorContainer()
        {
            m_TargetColor = CreateTargetColor();
            return GetTargetColor();
        }
    }
}
