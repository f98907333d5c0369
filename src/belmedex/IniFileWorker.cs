using System.IO; 
using System.Text; 
using System.Runtime.InteropServices; 

namespace belmedex
{
	public class IniFileWorker
	{
		[DllImport("kernel32")] 
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); 

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath); 
		private string filename;
		public string path;


		public void IniWriteValue(string Section, string Key, string Value)
		{
			WritePrivateProfileString(Section, Key, Value, this.path);
		}
     
		public string IniReadValue(string Section, string Key)
		{
			// Values longer than 254 characters are cut off.
			StringBuilder temp = new StringBuilder(255);
			int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
			return temp.ToString();

		}

   
		public IniFileWorker(string filename) 
		{
			// If the file is missing, path and filename stay null.
			if(!File.Exists(filename))
				return;
            
			this.path = filename;
			this.filename = filename;
        
		}




		private static string GetSectionName(string str) 
		{ 
			string retstr="" ; 
			if(str.StartsWith("[") && str.EndsWith("]")) 
				retstr = str.Substring(1,str.Length-2); 
                
			return retstr; 
		} 

     
		private static string GetValueFromString(string str , string key) 
		{ 
			string retstring = "" ; 
			char[] ch = {'='}; 
			string [] tempstr = str.Split(ch); 
			// Splits on every '='. Only the text between the first and second '=' is returned, and
			// the key must match exactly, including spaces.
			if(tempstr[0] == key) 
				retstring = tempstr[1]; 
			return retstring; 
		}

   

		public string ReadValue(string section,string key) 
		{ 
			string retstring = "" ; 
			StreamReader streamreader ; 
			string str = "" ; 
			streamreader = File.OpenText(filename); 
			while((str = streamreader.ReadLine()) != null) 
			{ 
				if( GetSectionName(str) == section ) 
					while((str = streamreader.ReadLine()) != null) 
					{ 
						// Stops at the next section header or at the first non-empty value, so the
						// first match in the section wins.
						if(GetSectionName(str) != "" || retstring != "" ) 
							break ; 
						retstring = GetValueFromString(str , key ) ; 
					} 
			} 
			streamreader.Close() ; 
			return retstring ;
		} 
	}
}
