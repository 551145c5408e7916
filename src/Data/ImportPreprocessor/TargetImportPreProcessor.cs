/*
 * Loads an XML file, runs the configured scan processors over the first child of its root element,
 * and serializes the changed document as UTF-8 into a new memory stream. The stream is rewound to
 * position 0, so a caller can read it from the start.
 */
using System.Text;
using ATSIICore.Data.ImportPreprocessor;
using XRite.Utility;

namespace TarTolEditor.Data.ImportPreprocessor
{
    public class TargetImportPreProcessor : ITargetImportPreProcessor
    {
        private readonly IXmlFactory xmlFactory;
        private readonly IStreamFactory streamFactory;
        private readonly IScanProcessor[] preProcessors;
        private readonly ITargetImportBodyProcessor bodyProcessor;

        public TargetImportPreProcessor(IXmlFactory xmlFactory, IStreamFactory streamFactory, IScanProcessor[] preProcessors, ITargetImportBodyProcessor bodyProcessor)
        {
            this.xmlFactory = xmlFactory;
            this.streamFactory = streamFactory;
            this.preProcessors = preProcessors;
            this.bodyProcessor = bodyProcessor;
        }

        public virtual IStream GetProcessedStream(string fName)
        {
            IXmlDocument document = xmlFactory.CreateDocument();
            document.Load(fName);

            // Only this node's children are offered to the processors; the rest of the document
            // passes through unchanged.
            IXmlNode body = document.DocumentElement.FirstChild;

            bodyProcessor.ScanBody(preProcessors, document, body);

            IStream resultStream = streamFactory.CreateMemoryStream();
            IXmlWriter xmlTextWriter = xmlFactory.CreateXmlTextWriter(resultStream, Encoding.UTF8);
            document.WriteContentTo (xmlTextWriter);
            // Flush before rewinding so that all written bytes are in the stream.
            xmlTextWriter.Flush();
            resultStream.Position = 0;
            return resultStream;
        }
    }
}
