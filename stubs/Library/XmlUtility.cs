// Stand-in for the XML and stream abstraction of the host framework's XRite.Utility (IXml*, IStream*), over System.Xml and MemoryStream.
namespace XRite.Utility
{
    using System.Collections;
    using System.IO;
    using System.Text;
    using System.Xml;

    public interface IXmlNode
    {
        string Name { get; }
        IXmlNode FirstChild { get; }
        IXmlNodeList ChildNodes { get; }
        void PrependChild(IXmlNode newChild);
    }

    public interface IXmlElement : IXmlNode
    {
        IXmlAttributeCollection Attributes { get; }
        string InnerText { get; set; }
    }

    /// <summary>Enumerates IXmlNode items (only the non-generic IEnumerable, as foreach in TargetImportBodyProcessor uses it).</summary>
    public interface IXmlNodeList : IEnumerable
    {
    }

    public interface IXmlAttribute
    {
        string Value { get; set; }
    }

    public interface IXmlAttributeCollection
    {
        void Append(IXmlAttribute attribute);
    }

    public interface IXmlDocument
    {
        void Load(string fileName);
        IXmlElement DocumentElement { get; }
        void WriteContentTo(IXmlWriter writer);
        IXmlElement CreateElement(string name);
        IXmlAttribute CreateAttribute(string qualifiedName, string namespaceUri);
    }

    public interface IXmlWriter
    {
        void Flush();
    }

    public interface IXmlFactory
    {
        IXmlDocument CreateDocument();
        IXmlWriter CreateXmlTextWriter(IStream stream, Encoding encoding);
    }

    public interface IStream
    {
        long Position { get; set; }

        /// <summary>The System.IO stream underneath, for readers and writers of the framework.</summary>
        Stream BaseStream { get; }
    }

    public interface IStreamFactory
    {
        IStream CreateMemoryStream();
    }

    /// <summary>Builds IXml* objects over System.Xml.</summary>
    public class XmlFactory : IXmlFactory
    {
        public IXmlDocument CreateDocument()
        {
            return new XmlDocumentWrapper(new XmlDocument());
        }

        public IXmlWriter CreateXmlTextWriter(IStream stream, Encoding encoding)
        {
            return new XmlWriterWrapper(new XmlTextWriter(stream.BaseStream, encoding));
        }

        private class XmlDocumentWrapper : IXmlDocument
        {
            private readonly XmlDocument m_document;

            public XmlDocumentWrapper(XmlDocument document)
            {
                m_document = document;
            }

            public void Load(string fileName)
            {
                m_document.Load(fileName);
            }

            public IXmlElement DocumentElement
            {
                get { return XmlNodeWrapper.Wrap(m_document.DocumentElement); }
            }

            public void WriteContentTo(IXmlWriter writer)
            {
                m_document.WriteContentTo(((XmlWriterWrapper)writer).Writer);
            }

            public IXmlElement CreateElement(string name)
            {
                return XmlNodeWrapper.Wrap(m_document.CreateElement(name));
            }

            public IXmlAttribute CreateAttribute(string qualifiedName, string namespaceUri)
            {
                return new XmlAttributeWrapper(m_document.CreateAttribute(qualifiedName, namespaceUri));
            }
        }

        /// <summary>Any System.Xml node; the element members apply to elements only.</summary>
        private class XmlNodeWrapper : IXmlElement
        {
            private readonly XmlNode m_node;

            private XmlNodeWrapper(XmlNode node)
            {
                m_node = node;
            }

            public static XmlNodeWrapper Wrap(XmlNode node)
            {
                return node == null ? null : new XmlNodeWrapper(node);
            }

            public string Name
            {
                get { return m_node.Name; }
            }

            public IXmlNode FirstChild
            {
                get { return Wrap(m_node.FirstChild); }
            }

            public IXmlNodeList ChildNodes
            {
                get { return new XmlNodeListWrapper(m_node.ChildNodes); }
            }

            public void PrependChild(IXmlNode newChild)
            {
                m_node.PrependChild(((XmlNodeWrapper)newChild).m_node);
            }

            public IXmlAttributeCollection Attributes
            {
                get { return new XmlAttributeCollectionWrapper(m_node.Attributes); }
            }

            public string InnerText
            {
                get { return m_node.InnerText; }
                set { m_node.InnerText = value; }
            }

            private class XmlNodeListWrapper : IXmlNodeList
            {
                private readonly XmlNodeList m_list;

                public XmlNodeListWrapper(XmlNodeList list)
                {
                    m_list = list;
                }

                public IEnumerator GetEnumerator()
                {
                    foreach (XmlNode node in m_list)
                    {
                        yield return Wrap(node);
                    }
                }
            }
        }

        private class XmlAttributeWrapper : IXmlAttribute
        {
            public readonly XmlAttribute Attribute;

            public XmlAttributeWrapper(XmlAttribute attribute)
            {
                Attribute = attribute;
            }

            public string Value
            {
                get { return Attribute.Value; }
                set { Attribute.Value = value; }
            }
        }

        private class XmlAttributeCollectionWrapper : IXmlAttributeCollection
        {
            private readonly XmlAttributeCollection m_attributes;

            public XmlAttributeCollectionWrapper(XmlAttributeCollection attributes)
            {
                m_attributes = attributes;
            }

            public void Append(IXmlAttribute attribute)
            {
                m_attributes.Append(((XmlAttributeWrapper)attribute).Attribute);
            }
        }

        private class XmlWriterWrapper : IXmlWriter
        {
            public readonly XmlWriter Writer;

            public XmlWriterWrapper(XmlWriter writer)
            {
                Writer = writer;
            }

            public void Flush()
            {
                Writer.Flush();
            }
        }
    }

    /// <summary>Builds IStream objects over MemoryStream.</summary>
    public class StreamFactory : IStreamFactory
    {
        public IStream CreateMemoryStream()
        {
            return new StreamWrapper(new MemoryStream());
        }

        private class StreamWrapper : IStream
        {
            private readonly Stream m_stream;

            public StreamWrapper(Stream stream)
            {
                m_stream = stream;
            }

            public long Position
            {
                get { return m_stream.Position; }
                set { m_stream.Position = value; }
            }

            public Stream BaseStream
            {
                get { return m_stream; }
            }
        }
    }
}
