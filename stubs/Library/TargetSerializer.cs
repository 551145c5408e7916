// Stand-in for the host's target file serializer (ITargetSerializer<Target>): .tt files written by SoapFormatter.
namespace ATSIICore.Data
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Soap;
    using ATSIICore.Data.ImportPreprocessor;
    using ATSIICore.Targets;
    using XRite.Utility;

    /// <summary>
    /// Writes a target to a .tt file with SoapFormatter and reads one back through the import pre-processor, which
    /// mends files written before fields were added.
    /// </summary>
    public class TargetSerializer : ITargetSerializer<Target>
    {
        private readonly ITargetImportPreProcessor m_preProcessor;

        public TargetSerializer(ITargetImportPreProcessor preProcessor)
        {
            if (preProcessor == null)
            {
                throw new ArgumentNullException("preProcessor");
            }
            m_preProcessor = preProcessor;
        }

        public void Serialize(Target target, string fileName)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            using (FileStream stream = File.Create(fileName))
            {
                new SoapFormatter().Serialize(stream, target);
            }
        }

        /// <summary>The target in the file, or null when the file holds something else.</summary>
        public Target Deserialize(string fileName)
        {
            IStream stream = m_preProcessor.GetProcessedStream(fileName);
            using (Stream baseStream = stream.BaseStream)
            {
                SoapFormatter formatter = new SoapFormatter();
                formatter.Binder = new TargetTypeBinder();
                return formatter.Deserialize(baseStream) as Target;
            }
        }

        /// <summary>Finds the target types by name whatever assembly the file names for them.</summary>
        private class TargetTypeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = typeof(Target).Assembly.GetType(typeName);
                if (type == null)
                {
                    type = Type.GetType(typeName + ", " + assemblyName);
                }
                return type;
            }
        }
    }
}
