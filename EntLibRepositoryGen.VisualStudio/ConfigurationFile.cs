/*
 * Wraps an XmlDocument as a project file that is included but not compiled, starting either empty
 * or parsed from an XML string.
 */
using System.Xml;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Implements a configuration file.
    /// </summary>
    public class ConfigurationFile : NoneIncludeFile
    {
        #region Fields
        
        private XmlDocument document;
        
        #endregion
	
	#region Properties

        public XmlDocument Document
        {
            get { return document; }
            set { document = value; }
        }
        
	#endregion

	#region Constructors
        public ConfigurationFile()
        {
            this.document = new XmlDocument();
        }

        public ConfigurationFile(string xml)
        {
            this.document = new XmlDocument();
            // Cleared before parsing so external DTDs or entities named in the XML are not
            // fetched.
            this.document.XmlResolver = null;
            this.document.LoadXml(xml);
        }
	#endregion
    }
}
