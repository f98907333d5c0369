/*
 * Holds one folder entry's data: database ids, real and virtual names, full path, image count,
 * creation time and node type. Each constructor sets the node type, empties Type and sets opened
 * to 1. ToString formats the entry as the path followed by its image count and the text that
 * MainForm.Instance.GS returns for "photos".
 */
using System;
using System.Drawing;

namespace belmedex
{
	public class FolderNode
	{
        public Guid guidID;
        /// <summary>
        /// Both ids start at -1 until a real id is assigned.
        /// </summary>
        public int IdFolders = -1;
        public int IdUpperFolders = -1;
        public string RealName = "";
        public string FullFolderPath = "";
        public string VirtualName = "";
        public int NumberOfImages;
        /// <summary>
        /// Set each time an instance is constructed, not when the folder itself was created.
        /// </summary>
        public DateTime CreatedDate = DateTime.Now;
        public FolderNodeTypes NodeType;
        public string Type;
        public int npp, opened;

        public bool isChecked; 
        
        Color colorForeColorGroupNode = Color.FromArgb(40, 40, 80);
        Color colorForeColorNode = Color.FromArgb(60, 60, 70);
        
        /// <summary>
        /// Static, so a single font object is shared by every FolderNode.
        /// </summary>
        static System.Drawing.Font fontGroupFolderNode = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        static System.Drawing.Font fontFolderNode= new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));


        #region public FolderNode(FolderNodeTypes fnt)
        public FolderNode(FolderNodeTypes fnt)
        {
           NodeType = fnt;
            InitColorAndFonts();
            Type = "";
            opened = 1;
        }
        #endregion
        #region public FolderNode()
        public FolderNode()
        {
           NodeType = FolderNodeTypes.FOLDERNODE;
            InitColorAndFonts();
            Type = "";
            opened = 1;
        }
        #endregion
        public void InitColorAndFonts()
        {
        }

        #region public FolderNode(string strFullPath, string strVirtualName, FolderNodeTypes fnt)
        /// <summary>
        /// The full path also becomes the real name, and fnt the node type.
        /// </summary>
        public FolderNode(string strFullPath, string strVirtualName, FolderNodeTypes fnt)
        {
            VirtualName = strVirtualName;
            FullFolderPath = strFullPath;
            RealName = strFullPath;
            NodeType = fnt;
            InitColorAndFonts();
            Type = "";
            opened = 1;
        }
        #endregion
        public override string ToString()
        {
          // Needs MainForm.Instance to be set. Example: path "Trips" with 5 images gives "Trips (5
          // " followed by the GS text and ")".
          return FullFolderPath + " (" + NumberOfImages.ToString() + " " + MainForm.Instance.GS("photos") + ")";
        }
    }
}
