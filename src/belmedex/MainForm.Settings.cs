namespace belmedex
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;

    public partial class MainForm
    {
        /// <summary>
        /// Sets the program folder, on which every data path is built, and fills the zoom tables.
        /// </summary>
        private void init0()
        {
            // The folder of this assembly, which is the executable's folder also when the form is
            // run from another host.
            strCurrentDirectoryOfEXELocation2 = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);

            InitZoomValueStrings();
            InitZoomValuesArray();
        }

        /// <summary>
        /// Reads a flag of the ini files: "false" (any case) is false; everything else, an empty
        /// or missing value too, is true, the default of every flag stored there.
        /// </summary>
        public bool StringToBool(string str)
        {
            if (str != null && str.Trim().ToLowerInvariant() == "false")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a flag in the form StringToBool reads: "true" or "false".
        /// </summary>
        public string BoolToString(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// The product name of the program (AssemblyProductAttribute).
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// The images of GetImageByLanguageAndName once loaded: the mosaic view draws them for many
        /// cells on every paint.
        /// </summary>
        private Dictionary<string, Image> imagesByLanguageAndName = new Dictionary<string, Image>();

        /// <summary>
        /// The resource image name + "_" + current language (e.g. "UnregisteredVersion_English") if
        /// there is one, else the image name; null when neither exists.
        /// </summary>
        public Image GetImageByLanguageAndName(string name)
        {
            Image img;
            if (imagesByLanguageAndName.TryGetValue(name, out img))
            {
                return img;
            }
            img = Resource.ResourceManager.GetObject(name + "_" + strCurrentLanguage, Resource.Culture) as Image;
            if (img == null)
            {
                img = Resource.ResourceManager.GetObject(name, Resource.Culture) as Image;
            }
            imagesByLanguageAndName[name] = img;
            return img;
        }
    }
}
