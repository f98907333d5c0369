namespace belmedex
{
	/// <summary>
	/// One file found while listing a folder.
	/// </summary>
	public class FileData
	{
		public string FullName;
		public string Name;
		public string Extension;
		public long Length;
		public string Folder;

		public FileData(string fullName, string name, string extension, long length, string folder)
		{
			FullName = fullName;
			Name = name;
			Extension = extension;
			Length = length;
			Folder = folder;
		}
	}
}
