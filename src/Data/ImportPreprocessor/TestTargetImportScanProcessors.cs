/*
 * Tests the three scan processors. The two color processors run against a mocked body processor
 * and a mocked field searcher, with the expected call order Initialize, ScanBody, then Found, and
 * the insertions that follow when fields are missing. FieldSearcher is tested as a real object,
 * with a mocked node whose Name reads are counted exactly.
 */
using System.Linq;
using NUnit.Framework;
using XRite.Utility;

namespace TarTolEditor.Data.ImportPreprocessor
{
    using Rhino.Mocks;
    using XRite.Utility.Rhino;
 
    [TestFixture]
    public class TestTargetImportScanProcessors : MockTestClass
    {
        ColorDataScanProcessor colorData = null;
        ITargetImportBodyProcessor scanner = null;
        IFieldSearcher fieldSearcherMock = null;
        IXmlDocument document = null;
        IXmlNode item = null;
        FieldSearcher fieldSearcher = null;
        TargetColorScanProcessor targetColor = null;

        protected override void SetupImpl()
        {
            scanner = Mocks.CreateMock<ITargetImportBodyProcessor>();
            fieldSearcherMock = Mocks.CreateMock<IFieldSearcher>();
            colorData = new ColorDataScanProcessor(scanner, fieldSearcherMock);
            // Real searcher with two targets, so Process returns false once two names are
            // recorded.
            fieldSearcher = new FieldSearcher(new string[] { "one", "two" });
            // Both color processors share the same mocks; each test records only the calls its own
            // processor makes.
            targetColor = new TargetColorScanProcessor(scanner, fieldSearcherMock);
            document = Mocks.CreateMock<IXmlDocument>();
            item = Mocks.CreateMock<IXmlNode>();
        }

        [Test]
        public void test_ColorDataScanProcessor_Match()
        {
            Assert.IsTrue(colorData.Match("ColorData"));
            Assert.IsTrue(colorData.Match("PrefixColorData"));
            // Only suffix matches count.
            Assert.IsFalse(colorData.Match("ColorDataSuffix"));
        }

        [Test]
        public void test_ColorDataScanProcessor_Process()
        {
             IXmlElement d65Refls = Mocks.CreateMock<IXmlElement>();
             IXmlAttribute nullAttribute = Mocks.CreateMock<IXmlAttribute>();
             IXmlAttributeCollection attributes = Mocks.CreateMock<IXmlAttributeCollection>();
             fieldSearcherMock.Initialize();
             scanner.ScanBody(fieldSearcherMock, document, item);

             // Both Found calls return false, so both elements are built. The same mock element is
             // returned for both CreateElement calls, so its Attributes and PrependChild
             // expectations are recorded twice.
             Expect.Call(fieldSearcherMock.Found("m_darrD65Refls")).Return(false);
                Expect.Call(document.CreateElement("m_darrD65Refls")).Return(d65Refls);
                Expect.Call(document.CreateAttribute("xsi:null", "http://www.w3.org/2001/XMLSchema-instance")).Return(nullAttribute);
                    nullAttribute.Value = "1";
                    Expect.Call(d65Refls.Attributes).Return(attributes);
                    attributes.Append(nullAttribute);
                    item.PrependChild(d65Refls);
             Expect.Call(fieldSearcherMock.Found("m_darrPolarizedRefls")).Return(false);
                Expect.Call(document.CreateElement("m_darrPolarizedRefls")).Return(d65Refls);
                Expect.Call(document.CreateAttribute("xsi:null", "http://www.w3.org/2001/XMLSchema-instance")).Return(nullAttribute);
                    nullAttribute.Value = "1";
                    Expect.Call(d65Refls.Attributes).Return(attributes);
                    attributes.Append(nullAttribute);
                    item.PrependChild(d65Refls);


             ReplayAndVerify(delegate()
             { 
                 Assert.IsTrue(colorData.Process(item, document));
             }
            );
        }

        [Test]
        public void test_ColorDataScanProcessor_Recurse()
        {
            Assert.IsFalse(colorData.Recurse);
        }



        [Test]
        public void test_FieldSearcherScanProcessor_Match()
        {
            Assert.IsTrue(fieldSearcher.Match("anyname"));
        }

        [Test]
        public void test_FieldSearcherScanProcessor_Recurse()
        {
            Assert.IsFalse(fieldSearcher.Recurse);
        }

        [Test]
        public void test_FieldSearcherScanProcessor_Process()
	    {
            // Name is read twice for "one": once inside Array.Exists, which stops at the first
            // target, and once for the Add.
            Expect.Call(item.Name).Return("one");
            Expect.Call(item.Name).Return("one");
            
            ReplayAndVerify(delegate()
            {
                Assert.IsTrue(fieldSearcher.Process(item, document));
            }
            );

            // Found is checked on the real object after replay.
            Assert.IsTrue(fieldSearcher.Found("one"));
            Assert.IsFalse(fieldSearcher.Found("two"));
	    }

        [Test]
        public void test_FieldSearcherScanProcessor_Process_terminatedWhanAllFound()
        {
            // Five reads in total: two for "one" (a match plus the Add), then three for "two"
            // (checked against "one", then "two", plus the Add). The second Process reaches a
            // count of 2 and returns false.
            Expect.Call(item.Name).Return("one");
            Expect.Call(item.Name).Return("one");
            Expect.Call(item.Name).Return("two");
            Expect.Call(item.Name).Return("two");
            Expect.Call(item.Name).Return("two");
            
            ReplayAndVerify(delegate()
            {
                Assert.IsTrue(fieldSearcher.Process(item, document));
                Assert.IsFalse(fieldSearcher.Process(item, document));
            }
            );

            Assert.IsTrue(fieldSearcher.Found("one"));
            Assert.IsTrue(fieldSearcher.Found("two"));
        }

        [Test]
        public void test_FieldSearcherScanProcessor_Process_notFound()
        {
            // Neither target matches, so Name is read once per target and nothing is added. The
            // second read returns "one", which is compared with "two" and also fails.
            Expect.Call(item.Name).Return("missing");
            Expect.Call(item.Name).Return("one");
            
            ReplayAndVerify(delegate()
            {
                Assert.IsTrue(fieldSearcher.Process(item, document));
            }
            );

            Assert.IsFalse(fieldSearcher.Found("missing"));
        }

        [Test]
        public void test_FieldSearcherScanProcessor_Initialize()
        {
            // Reuses the earlier test to record "one", so that clearing it with Initialize can be
            // observed.
            test_FieldSearcherScanProcessor_Process();
            fieldSearcher.Initialize();

            Assert.IsFalse(fieldSearcher.Found("one"));
        }

        [Test]
        public void test_TargetColorScanProcessor_Match()
        {
            Assert.IsTrue(targetColor.Match("TargetColor"));
            Assert.IsTrue(targetColor.Match("prefixTargetColor"));
            Assert.IsFalse(targetColor.Match("TargetColorSuffix"));
        }

        [Test]
        public void test_TargetColorScanProcessor_Recurse()
        {
            Assert.IsTrue(targetColor.Recurse);
        }
        
        [Test]
        public void test_TargetColorScanProcessor_Process()
        {
            IXmlElement standard = Mocks.CreateMock<IXmlElement>();
            fieldSearcherMock.Initialize();
            scanner.ScanBody(fieldSearcherMock, document, item);
            
            // m_standard is absent, so an element holding "NONE" is created and prepended.
            Expect.Call(fieldSearcherMock.Found("m_standard")).Return(false);
                Expect.Call(document.CreateElement("m_standard")).Return(standard);
                standard.InnerText = "NONE";
                item.PrependChild(standard);
            
            ReplayAndVerify(delegate()
            {
                Assert.IsTrue(targetColor.Process(item, document));
            }
            );
        }

        [Test]
        public void test_TargetColorScanProcessor_Process_alreadyExists()
        {
            fieldSearcherMock.Initialize();
            scanner.ScanBody(fieldSearcherMock, document, item);

            // m_standard is present, so no element creation is recorded; any CreateElement call
            // would fail the strict mock.
            Expect.Call(fieldSearcherMock.Found("m_standard")).Return(true);
                
            ReplayAndVerify(delegate()
            {
                Assert.IsTrue(targetColor.Process(item, document));
            }
            );
        }
    }
}
