namespace belmedex
{
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

    /// <summary>
    /// Settings round-trip as &lt;root&gt;&lt;ds v="version"&gt;…&lt;/ds&gt;&lt;/root&gt;, and
    /// derived classes read and write the children of ds.
    /// </summary>
    public abstract class BaseEditingParameterSet
    {
        // - class with properties that hold data which is common to all editing filters
        // - derived classes hold specific info unique to a particular editing filter
        // - .ProgVer holds the program version the edit params were saved with

        private string progVer;
        private System.Xml.XmlDocument doc;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseEditingParameterSet"/> class.
        /// </summary>
        public BaseEditingParameterSet()
        {
        }



        /// <summary>
        /// Initializes a new instance of the <see cref="BaseEditingParameterSet"/> class.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        public BaseEditingParameterSet(string xmlString)
        {
            this.doc = new XmlDocument();
            // A null resolver keeps the parser from fetching external resources named in the XML.
            this.doc.XmlResolver = null;
            this.doc.LoadXml(xmlString);
            XmlNode xmlNode0 = this.doc.DocumentElement;
            XmlNodeList xmlNodeList = xmlNode0.SelectNodes("ds");
            // Only the first ds element under the document element is read.
            XmlElement xmlNodeds = (XmlElement)xmlNodeList.Item(0);

            this.ProgVer = xmlNodeds.GetAttribute("v");

            // This virtual call runs the derived override before the derived constructor body has
            // run.
            this.LoadParams(xmlNodeds.ChildNodes);
        }




        /// <summary>
        /// Initializes a new instance of the <see cref="BaseEditingParameterSet"/> class.
        /// </summary>
        /// <param name="ProgVer">The prog ver.</param>
        /// <param name="ParamName">Name of the param.</param>
        /// <param name="ParamType">Type of the param.</param>
        /// <param name="ParamVer">The param ver.</param>
        public BaseEditingParameterSet(string ProgVer, string ParamName,
            string ParamType, string ParamVer)
        {
            this.progVer = ProgVer;

        }



        // see derived classes to see overridden versions of this method
        /// <summary>
        /// Saves the params.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="el">The el.</param>
        public virtual void SaveParams(XmlDocument doc, System.Xml.XmlElement el)
        {
            return;
        }



        // see derived classes to see overridden versions of this method
        /// <summary>
        /// Loads the params.
        /// </summary>
        /// <param name="xmlNodeList">The XML node list.</param>
        public virtual void LoadParams(XmlNodeList xmlNodeList)
        {
            return;
        }



        /// <summary>
        /// Gets the formatted string of XML.
        /// </summary>
        /// <returns></returns>
        public string GetFormattedStringOfXML()
        {
            // Each call builds a new document and replaces Doc.
            this.doc = new System.Xml.XmlDocument();

            XmlElement root = this.doc.CreateElement("root");

            XmlElement xmlNodeds = this.doc.CreateElement("ds");
            xmlNodeds.SetAttribute("v", this.ProgVer);
            // Derived parameters are written into ds before ds is attached to the root.
            this.SaveParams(this.doc, xmlNodeds);
            root.AppendChild(xmlNodeds);

            this.doc.AppendChild(root);

            using (MemoryStream memStream = new MemoryStream())
            {
                 XmlDocument xmlDocument = this.doc;

                xmlDocument.Save(memStream);
                memStream.Seek(0, SeekOrigin.Begin);
                // GetBuffer returns the whole internal buffer, which can be larger than the data,
                // so only Length bytes are decoded.
                string textString = System.Text.Encoding.UTF8.GetString(memStream.GetBuffer(), 0, ((int)memStream.Length));

                memStream.Dispose();
                return textString;
            }
        }



        public System.Xml.XmlDocument Doc
        {
            get { return this.doc; }
            set { this.doc = value; }
        }


        public string ProgVer
        {
            get { return this.progVer; }
            set { this.progVer = value; }
        }
    }
}
