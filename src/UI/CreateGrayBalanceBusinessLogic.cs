/*
 * Builds a gray-balance target from three ink wells. Each well is paired with one of the three
 * tint percentages from the supplied GrayBalanceTintValues and with its own standard type. The
 * same percentages also serve as the well labels shown to the user.
 */
using ATSIICore.DefaultSettings;
using ATSIICore.Targets;

using XRite.ColorContainer;

namespace TarTolEditor.UI
{
    using System.Collections;

    public class CreateGrayBalanceBusinessLogic
        : CreateOverprintBusinessLogic
    {
        /// <summary>
        /// Supplied by the caller and not null-checked here. Both CreateTargetColor and
        /// GetInkWellLabels read it.
        /// </summary>
        private readonly GrayBalanceTintValues m_tGrayBalanceTintValues = null;

        public CreateGrayBalanceBusinessLogic(ArrayList arrTargetColors, GrayBalanceTintValues grayBalanceTintValues)
            : base(arrTargetColors, 3)
        {
            m_tGrayBalanceTintValues = grayBalanceTintValues;
        }

        /// <summary>
        /// Well 0 goes with ITintPercentage1, well 1 with ITintPercentage2 and well 2 with
        /// ITintPercentage3. All three wells must be filled, or their properties are read from
        /// null.
        /// </summary>
        protected override TargetColor CreateTargetColor()
        {
            TargetColor firstTarget = GetTargetColor(0);
            TargetColor secondTarget = GetTargetColor(1);
            TargetColor thirdTarget = GetTargetColor(2);
            return
                TargetColor.CreateGrayBalance(
                                            firstTarget.ColorGroupName,
                                            firstTarget.ColorName,
                                            firstTarget.ColorGroupName,
                                            firstTarget.ColorData,
                                            m_tGrayBalanceTintValues.ITintPercentage1,
                                            firstTarget.StandardType,
                                            secondTarget.ColorName,
                                            secondTarget.ColorGroupName,
                                            secondTarget.ColorData,
                                            m_tGrayBalanceTintValues.ITintPercentage2,
                                            secondTarget.StandardType,
                                            thirdTarget.ColorName,
                                            thirdTarget.ColorGroupName,
                                            thirdTarget.ColorData,
                                            m_tGrayBalanceTintValues.ITintPercentage3,
                                            thirdTarget.StandardType);
        }

        public override bool HasInkWellLabels()
        {
            return true;
        }

        /// <summary>
        /// Labels follow the well order. For example, a first tint value of 50 becomes "50%"
        /// through string concatenation.
        /// </summary>
        public override string[] GetInkWellLabels()
        {
            const string percentString = "%";
            return new string[]
                        {
                            m_tGrayBalanceTintValues.ITintPercentage1 + percentString,
                            m_tGrayBalanceTintValues.ITintPercentage2 + percentString,
                            m_tGrayBalanceTintValues.ITintPercentage3 + percentString
                        };
        }
    }
}
