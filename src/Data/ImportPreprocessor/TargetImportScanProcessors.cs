/*
 * Makes sure that each element whose name ends in "ColorData" has m_darrD65Refls and
 * m_darrPolarizedRefls children. Missing children are inserted as empty elements with an
 * xsi:null="1" attribute in the XML Schema instance namespace. Presence is checked, as in
 * TargetColorScanProcessor, by resetting the injected field searcher and having the body processor
 * run it over the element's direct children.
 */
using System;
using System.Linq;
using XRite.Utility;

namespace TarTolEditor.Data.ImportPreprocessor
{
    public class ColorDataScanProcessor : IScanProcessor
    {
        private readonly ITargetImportBodyProcessor nodeListProcessor;
        private readonly IFieldSearcher fieldSearchProcessor;

        public ColorDataScanProcessor(ITargetImportBodyProcessor nodeListProcessor, IFieldSearcher fieldSearchProcessor)
        {
            this.nodeListProcessor = nodeListProcessor;
            this.fieldSearchProcessor = fieldSearchProcessor;
        }

        public void Initialize()
        {

        }

        /// <summary>
        /// Case-sensitive suffix test: "PrefixColorData" matches, "ColorDataSuffix" does not.
        /// </summary>
        public bool Match(string name)
        {
            return name.EndsWith("ColorData");
        }

        /// <summary>
        /// Both elements are prepended, so when both are missing m_darrPolarizedRefls ends up first
        /// and m_darrD65Refls second. Always returns true, so the processor stays active for later
        /// siblings.
        /// </summary>
        public bool Process(IXmlNode item, IXmlDocument document)
        {
            fieldSearchProcessor.Initialize();
            nodeListProcessor.ScanBody(fieldSearchProcessor, document, item);

            if (!fieldSearchProcessor.Found("m_darrD65Refls"))
            {
                IXmlElement emptyElement = document.CreateElement("m_darrD65Refls");
                IXmlAttribute nullAttribute = document.CreateAttribute("xsi:null", "http://www.w3.org/2001/XMLSchema-instance");
                nullAttribute.Value = "1";
                emptyElement.Attributes.Append(nullAttribute);
                item.PrependChild(emptyElement);
            }
            if (!fieldSearchProcessor.Found("m_darrPolarizedRefls"))
            {
                IXmlElement emptyElement = document.CreateElement("m_darrPolarizedRefls");
                IXmlAttribute nullAttribute = document.CreateAttribute("xsi:null", "http://www.w3.org/2001/XMLSchema-instance");
                nullAttribute.Value = "1";
                emptyElement.Attributes.Append(nullAttribute);
                item.PrependChild(emptyElement);
            }
            return true;
        }

        public bool Recurse
        {
            get { return false; }
        }
    }
}
