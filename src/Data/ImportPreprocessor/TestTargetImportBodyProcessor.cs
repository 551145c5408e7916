/*
 * NUnit tests that record, with Rhino Mocks, the exact sequence of calls ScanBody should make on
 * mocked nodes, enumerators and scan processors, then replay it and verify it. Together they cover
 * one processor that keeps going, one that stops after its first match, a recursing processor, and
 * two processors where only one stops.
 */
using System.Collections.Generic;
using NUnit.Framework;
using XRite.Utility;
using System.Collections;
using Rhino.Mocks;
using XRite.Utility.Rhino;

namespace TarTolEditor.Data.ImportPreprocessor
{
    [TestFixture]
    public class TestTargetImportBodyProcessor : MockTestClass
    {
        private TargetImportBodyProcessor target = null;
        private IXmlNode body = null;

        private IXmlNodeList nodeList = null;
        private IXmlNodeList nodeList2 = null;
        private IXmlDocument document = null;
        private IEnumerator enumerator = null;
        private IEnumerator enumerator2 = null;
        private IXmlNode item = null;
        private IScanProcessor scanner0 = null;
        private IScanProcessor scanner1 = null;

        /// <summary>
        /// CreateMock builds strict mocks, so any call not recorded in a test fails it.
        /// </summary>
        protected override void SetupImpl()
        {
            target = new TargetImportBodyProcessor();
            body = Mocks.CreateMock<IXmlNode>();
            nodeList = Mocks.CreateMock<IXmlNodeList>();
            nodeList2 = Mocks.CreateMock<IXmlNodeList>();
            document = Mocks.CreateMock<IXmlDocument>();
            enumerator = Mocks.CreateMock<IEnumerator>();
            enumerator2 = Mocks.CreateMock<IEnumerator>();
            item = Mocks.CreateMock<IXmlNode>();
            scanner0 = Mocks.CreateMock<IScanProcessor>();
            scanner1 = Mocks.CreateMock<IScanProcessor>();
        }

        [Test]
        public void test_ScanBody()
        {
            // Recurse is read once, when ScanBody builds its list of recursing processors.
            Expect.Call(scanner0.Recurse).Return(false);
            Expect.Call(body.ChildNodes).Return(nodeList);
            // foreach over ChildNodes goes through IEnumerable.GetEnumerator, then MoveNext and
            // Current for each child.
            Expect.Call(((IEnumerable)nodeList).GetEnumerator()).Return(enumerator);
                Expect.Call(enumerator.MoveNext()).Return(true);
                Expect.Call(enumerator.Current).Return(item);
                Expect.Call(item.Name).Return("name");
                Expect.Call(scanner0.Match("name")).Return(true);
                Expect.Call(scanner0.Process( item, document) ).Return(true);
                // The second MoveNext returns false and ends the loop; no ChildNodes call on item
                // is expected because the processor does not recurse.
                Expect.Call(enumerator.MoveNext()).Return(false);
            ReplayAndVerify(delegate()  
                { 
                    target.ScanBody(scanner0, document, body); 
                }
           );
        }

        [Test]
        public void test_ScanBody_withEarlyTermination()
        {
            Expect.Call(scanner0.Recurse).Return(false);
            
            Expect.Call(body.ChildNodes).Return(nodeList);
            Expect.Call(((IEnumerable)nodeList).GetEnumerator()).Return(enumerator);
                Expect.Call(enumerator.MoveNext()).Return(true);
                Expect.Call(enumerator.Current).Return(item);
                Expect.Call(item.Name).Return("name");
                Expect.Call(scanner0.Match("name")).Return(true);
                // Process returns false, so the only processor is dropped and ScanBody returns at
                // once; a further MoveNext call would fail the strict mock.
                Expect.Call(scanner0.Process(item, document)).Return(false);
            
            ReplayAndVerify(delegate ()
            {
                target.ScanBody(scanner0, document, body);
            }
            );
        }

        [Test]
        public void test_ScanBody_withRecursion()
        {
            // Recurse is read twice: once at the top level and once more when the recursive call
            // builds its own lists for item's children.
            Expect.Call(scanner0.Recurse).Return(true);
            Expect.Call(scanner0.Recurse).Return(true);
            
            Expect.Call(body.ChildNodes).Return(nodeList);
            Expect.Call(((IEnumerable)nodeList).GetEnumerator()).Return(enumerator);
                Expect.Call(enumerator.MoveNext()).Return(true);
                Expect.Call(enumerator.Current).Return(item);
                Expect.Call(item.Name).Return("name");
                Expect.Call(scanner0.Match("name")).Return(true);
                Expect.Call(scanner0.Process(item, document)).Return(true);
                // After processing the item, ScanBody descends into it; the empty child list ends
                // the inner call.
                Expect.Call(item.ChildNodes).Return(nodeList2);
                Expect.Call(((IEnumerable)nodeList2).GetEnumerator()).Return(enumerator2);
                    Expect.Call(enumerator2.MoveNext()).Return(false);
                Expect.Call(enumerator.MoveNext()).Return(false);
            
            ReplayAndVerify(delegate()
            {
                target.ScanBody(scanner0, document, body);
            }
            );

        }

        [Test]
        public void test_ScanBody_withMultipleProcessors()
        {
            Expect.Call(scanner0.Recurse).Return(false);
            Expect.Call(scanner1.Recurse).Return(false);

            Expect.Call(body.ChildNodes).Return(nodeList);
            Expect.Call(((IEnumerable)nodeList).GetEnumerator()).Return(enumerator);
                Expect.Call(enumerator.MoveNext()).Return(true);
                Expect.Call(enumerator.Current).Return(item);
                Expect.Call(item.Name).Return("name");
                Expect.Call(scanner0.Match("name")).Return(true);
                Expect.Call(scanner0.Process(item, document)).Return(true);
                // Name is read again because each processor's Match is called with the name
                // separately.
                Expect.Call(item.Name).Return("name");
                Expect.Call(scanner1.Match("name")).Return(true);
                // scanner1 stops, but scanner0 is still active, so the loop goes on to the next
                // MoveNext.
                Expect.Call(scanner1.Process(item, document)).Return(false);
                Expect.Call(enumerator.MoveNext()).Return(false);

            IScanProcessor[] scanners = new IScanProcessor[2] { scanner0, scanner1 };
            ReplayAndVerify(delegate()
            {
                target.ScanBody(scanners, document, body);
            }
            );
        }
    }
}
