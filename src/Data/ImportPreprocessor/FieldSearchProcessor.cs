/*
 * FieldSearcher records which of a fixed set of element names occur among the nodes it is handed,
 * and TargetColorScanProcessor uses it to add a default m_standard child to elements whose name
 * ends in "TargetColor". For each matched element, TargetColorScanProcessor resets the shared
 * searcher, has the body processor walk the element's direct children through it, and then asks
 * whether "m_standard" was seen. The searcher ends its walk early by returning false once the
 * number of recorded names reaches the number of targets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using XRite.Utility;

namespace TarTolEditor.Data.ImportPreprocessor
{
    public class FieldSearcher : IFieldSearcher, IScanProcessor
    {
        /// <summary>
        /// Names looked for; Process compares each child name to them with case-sensitive Equals.
        /// </summary>
        private readonly string[] targets;
        /// <summary>
        /// Names seen so far, repeats included; Initialize replaces it with an empty list.
        /// </summary>
        private List<string> foundNodes = null;
        public FieldSearcher(string[] targets)
        {
            this.targets = targets;
            this.Initialize();
        }

        /// <summary>
        /// Must run before each new element is scanned, or Found would still report names from
        /// earlier elements.
        /// </summary>
        public void Initialize()
        {
            foundNodes = new List<string>();
        }

        public bool Match(string name)
        {
            return true;
        }

        /// <summary>
        /// Example with targets {"one","two"}: a child "one" makes the count 1 and returns true; a
        /// later "two" makes it 2 and returns false, so ScanBody drops this searcher.
        /// </summary>
        public bool Process(IXmlNode item, IXmlDocument document)
        {
            if ( Array.Exists<string>( targets, delegate (string s) { return s.Equals(item.Name); } ) )
            {
                foundNodes.Add(item.Name);
            }
            return foundNodes.Count < targets.Length;
        }

        /// <summary>
        /// False keeps ScanBody from descending, so only direct children of the scanned element are
        /// checked.
        /// </summary>
        public bool Recurse
        {
            get { return false; }
        }

        public bool Found(string node)
        {
            return foundNodes.Contains(node);
        }
    }

    public class TargetColorScanProcessor : IScanProcessor
    {
        private readonly ITargetImportBodyProcessor nodeListProcessor;
        private readonly IFieldSearcher fieldSearchProcessor;

        public TargetColorScanProcessor(ITargetImportBodyProcessor nodeListProcessor, IFieldSearcher fieldSearchProcessor)
        {
            this.nodeListProcessor = nodeListProcessor;
            this.fieldSearchProcessor = fieldSearchProcessor;
        }

        public void Initialize()
        {

        }

        public bool Match(string name)
        {
            return name.EndsWith("TargetColor");
        }

        /// <summary>
        /// Always returns true, so ScanBody keeps this processor for later siblings and, since
        /// Recurse is true, for nested elements.
        /// </summary>
        public bool Process(IXmlNode item, IXmlDocument document)
        {
            fieldSearchProcessor.Initialize();
            nodeListProcessor.ScanBody(fieldSearchProcessor, document, item);

            if (!fieldSearchProcessor.Found("m_standard"))
            {
                IXmlElement newNode = document.CreateElement("m_standard");
                newNode.InnerText = "NONE";
                item.PrependChild(newNode);
            }
            return true;
        }

        public bool Recurse
        {
            get { return true; }
        }
    }
}
