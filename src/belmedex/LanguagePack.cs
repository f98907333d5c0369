/*
 * Reads language description files in XML. LanguagePack takes the four attributes of the root
 * element and looks up a flag image resource named "flag_" plus the name, falling back to
 * flag_None. MultiLanguage loads "<postfix>.xml", or English.xml when the postfix is empty, reads
 * the same root attributes, and fills dict from the child elements of the first Strings element.
 * Both classes parse the root attributes the same way, by position and name.
 */
using System.Resources;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Imaging;
namespace belmedex
{
    class LanguagePack
    {
        public string strName = "";
        public string strLongName = "";
        public string strShortName = "";
        public string strVersion = "";
        public System.Drawing.Image imgFlag = null;
        /// <summary>
        /// The flag is set to the default before Init, so every path that returns leaves an image;
        /// an exception from loading the file propagates to the caller.
        /// </summary>
        public LanguagePack(string strFileName)
        {
            imgFlag = Resource.flag_None;
            Init(strFileName);
            if (this.IsOk() == true)
            {
                System.Resources.ResourceManager resourceManager = new ResourceManager("belmedex.Resource", Assembly.GetExecutingAssembly());
                try
                {
                    // GetObject returns null when no resource has this name, and the as cast gives
                    // null for a non-image; the check below handles both.
                    imgFlag = resourceManager.GetObject("flag_" + strName) as System.Drawing.Image;
                }
                catch
                {
                    imgFlag = Resource.flag_None;
                }
                resourceManager.ReleaseAllResources();
            }
            if (imgFlag == null)
            {
                imgFlag = Resource.flag_None;
            }
        }

        private void Init(string strFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, external references in the file are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strFileName);

            XmlNode root = xmlDoc.DocumentElement;
            // Attributes are matched by both position and name, and only when the root has exactly
            // four; an attribute in another position leaves its field empty.
            if (root.Attributes.Count == 4)
            {
                if (root.Attributes[0].Name == "name")
                {
                    strName = root.Attributes[0].Value;
                }
                if (root.Attributes[1].Name == "LongName")
                {
                    strLongName = root.Attributes[1].Value;
                }
                if (root.Attributes[2].Name == "ShortName")
                {
                    strShortName = root.Attributes[2].Value;
                }
                if (root.Attributes[3].Name == "version")
                {
                    strVersion = root.Attributes[3].Value;
                }
            }
        }

        public bool IsOk()
        {
            // The product is positive only when all four strings are non-empty.
            if (strName.Length * strLongName.Length * strShortName.Length * strVersion.Length > 0)
            {
                return true;
            }
            return false;
        }
    }

    public class MultiLanguage
    {
        //All the Strings come from this dictionary
        public string strFileName = "";

        /// <summary>
        /// Keys are element names and values are the text of each element's first child.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> dict = new Dictionary<string, string>();

        public string strName = "";
        public string strLongName = "";
        public string strShortName = "";
        public string strVersion = "";

        public MultiLanguage(string FileNamePostfix)
        {
            dict = new Dictionary<string, string>();
            if (FileNamePostfix.Length > 0)
            {
                // Example: "German" becomes "German.xml", a path relative to the working
                // directory.
                strFileName = "" + FileNamePostfix + ".xml";
            }
            InitDictionaries();
        }

        public void InitDictionaries()
        {
            if (strFileName == "")
            {
                strFileName = "English.xml";
            }
            {
                // Passes the dict field, which the parameter of InitDictionary then shadows.
                InitDictionary(dict);
            }
        }

        public void InitDictionary(Dictionary<string, string> dict)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strFileName);

            XmlNode root = xmlDoc.DocumentElement;
            if (root.Attributes.Count == 4)
            {
                if (root.Attributes[0].Name == "name")
                {
                    strName = root.Attributes[0].Value;
                }
                if (root.Attributes[1].Name == "LongName")
                {
                    strLongName = root.Attributes[1].Value;
                }
                if (root.Attributes[2].Name == "ShortName")
                {
                    strShortName = root.Attributes[2].Value;
                }
                if (root.Attributes[3].Name == "version")
                {
                    strVersion = root.Attributes[3].Value;
                }
            }

            root = xmlDoc.DocumentElement;
            // Only the first Strings child of the root element is read.
            XmlNodeList nodeList = root.SelectNodes("Strings");

            XmlElement element = (XmlElement)nodeList.Item(0);
            foreach (XmlNode node in element)
            {
                // Comment nodes are skipped; a repeated element name makes Dictionary.Add throw
                // ArgumentException.
                if (node.Name != "#comment")
                {
                    // For <Open>Open file</Open>, this adds the key "Open" with the value "Open
                    // file".
                    dict.Add(node.Name, node.FirstChild.Value);
                }
            }
        }



    }
}
