/*
 * Builds a three-ink overprint target from the three ink wells of the base class. It passes each
 * well's color name, group name and color data to TargetColor.Create3ColorOverprint. The base
 * constructor is given 3, so three wells exist and the indices 0 to 2 are valid.
 */
namespace TarTolEditor.UI
{
    using System.Collections;
    using ATSIICore.Targets;

    using XRite.ColorContainer;

    public class Create3ColorOverprintBusinessLogic : CreateOverprintBusinessLogic
    {
        public Create3ColorOverprintBusinessLogic(ArrayList arrTargetColors)
            : base(arrTargetColors, 3)
        {
        }

        /// <summary>
        /// GetTargetColor returns null for an empty well, so this expects all three wells to be
        /// filled, as AreAllInkWellsFilled reports.
        /// </summary>
        protected override TargetColor CreateTargetColor()
        {
            TargetColor firstTarget = GetTargetColor(0);
            TargetColor secondTarget = GetTargetColor(1);
            TargetColor thirdTarget = GetTargetColor(2);
            return
                TargetColor.Create3ColorOverprint(
                                            firstTarget.ColorGroupName,
                                            firstTarget.ColorName,
                                            firstTarget.ColorGroupName,
                                            firstTarget.ColorData,
                                            secondTarget.ColorName,
                                            secondTarget.ColorGroupName,
                                            secondTarget.ColorData,
                                            thirdTarget.ColorName,
                                            thirdTarget.ColorGroupName,
                                            thirdTarget.ColorData);
        }
    }
}
