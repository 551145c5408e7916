/*
 * Records the calls GetProcessedStream must make, in order: create and load the document, take the
 * root's first child, scan it, write the document to a new memory stream, flush, and rewind. It
 * then checks that the stream returned is the one the factory made. The processor array is empty,
 * because ScanBody is itself a mock.
 */
using System.Text;
using NUnit.Framework;
using Rhino.Mocks;
using XRite.Utility;

namespace TarTolEditor.Data.ImportPreprocessor
{
    using Rhino.Mocks;
    using XRite.Utility.Rhino;
    [TestFixture]
    public class TargetImportPreProcessorTest : MockTestClass
    {
        private TargetImportPreProcessor target = null;
        private IXmlFactory xmlFactory = null;
        private IXmlDocument document = null;
        private IXmlElement root = null;
        private IXmlNode soapBody = null;
        private ITargetImportBodyProcessor bodyProcessor = null;
        private IStreamFactory streamFactory = null;
        private IStream stream = null;
        private IXmlWriter writer = null;
        private IScanProcessor[] preProcessors = null;

        protected override void SetupImpl()
        {
            xmlFactory = Mocks.CreateMock<IXmlFactory>();
            bodyProcessor = Mocks.CreateMock<ITargetImportBodyProcessor>();
            streamFactory = Mocks.CreateMock<IStreamFactory>();
            preProcessors = new IScanProcessor[0];
            target = new TargetImportPreProcessor(xmlFactory, streamFactory, preProcessors, bodyProcessor);
            document = Mocks.CreateMock<IXmlDocument>();
            root = Mocks.CreateMock<IXmlElement>();
            soapBody = Mocks.CreateMock<IXmlNode>();
            stream = Mocks.CreateMock<IStream>();
            writer = Mocks.CreateMock<IXmlWriter>();
        }

        [Test]
        public void test_GetProcessedStream_DoesNotHaveD65Refls()
        {
            Expect.Call(xmlFactory.CreateDocument()).Return(document);
            // Void calls made before replay are recorded as expectations, and the same applies to
            // the ScanBody, WriteContentTo, Flush and Position lines below.
            document.Load("filename");
            Expect.Call(document.DocumentElement).Return(root);
            Expect.Call(root.FirstChild).Return(soapBody);
            
            // Expects the very array given to the constructor to reach ScanBody.
            bodyProcessor.ScanBody(preProcessors, document, soapBody);

            Expect.Call(streamFactory.CreateMemoryStream()).Return(stream);
            Expect.Call(xmlFactory.CreateXmlTextWriter(stream, Encoding.UTF8)).Return(writer);
                document.WriteContentTo(writer);
                writer.Flush();
            // Expects the stream to be rewound to 0 after the flush.
            stream.Position = 0;
            
            ReplayAndVerify(delegate()
                { 
                    IStream resultStream = target.GetProcessedStream("filename");
                    Assert.AreSame(stream, resultStream);
                }
            );
        }
    }
}
