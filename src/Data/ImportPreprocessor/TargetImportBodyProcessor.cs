using System;
using System.Collections.Generic;
using System.Linq;
using XRite.Utility;

namespace TarTolEditor.Data.ImportPreprocessor
{
    public class TargetImportBodyProcessor : ITargetImportBodyProcessor
    {
        public void ScanBody(IScanProcessor scan, IXmlDocument document, IXmlNode body)
        {
            ScanBody(new IScanProcessor[] { scan }, document, body);
        }

        /// <summary>
        /// The array is copied into two lists so that removals never change the caller's array;
        /// recusableScans stays a subset of activeScans.
        /// </summary>
        public void ScanBody(IScanProcessor[] scans, IXmlDocument document, IXmlNode body)
        {
            List<IScanProcessor> activeScans = new List<IScanProcessor>(scans);
            List<IScanProcessor> recusableScans = new List<IScanProcessor>(scans);
            recusableScans.RemoveAll (
                    delegate(IScanProcessor s)
                    {
                        return !s.Recurse;
                    }
                );

            foreach (IXmlNode item in body.ChildNodes)
            {
                // Finished processors are gathered here and removed after the inner loop, because
                // removing from activeScans while enumerating it would throw.
                List<IScanProcessor> scansToRemove = new List<IScanProcessor>();
                foreach (IScanProcessor scan in activeScans)
                {
                    if (scan.Match(item.Name))
                    {
                        if (!scan.Process(item, document))
                        {
                            scansToRemove.Add(scan);
                        }
                    }
                }
                activeScans.RemoveAll(
                    delegate(IScanProcessor scan)
                    {
                        return scansToRemove.Contains(scan);
                    }
                );
                recusableScans.RemoveAll(
                    delegate(IScanProcessor scan)
                    {
                        return scansToRemove.Contains(scan);
                    }
                );

                // Descent happens after this child has been processed, so a processor sees any
                // nodes it just prepended to the child. Because recusableScans is a subset of
                // activeScans, an empty activeScans means nothing remains to do, and the walk ends
                // early.
                if (recusableScans.Count > 0)
                {
                    ScanBody(recusableScans.ToArray(), document, item);
                }
                else if ( activeScans.Count == 0 )
                {
                    return;
                }
            }
        }
    }
}
