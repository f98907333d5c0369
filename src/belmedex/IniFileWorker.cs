/*
 * Reads and writes key=value entries of an INI file. IniWriteValue and IniReadValue call the
 * kernel32 profile functions, while ReadValue scans the text itself with GetSectionName and
 * GetValueFromString. All three use the file name passed to the constructor.
 */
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
			StringBuilder temp = new StringBuilder(255);
			// Values longer than 254 characters come back cut off, and a missing key yields the
			// default "".
			int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
			return temp.ToString();

		}

   
		public IniFileWorker(string filename) 
		{
			// The path is kept even if the file is missing: the first write creates it.
			this.path = filename;
			this.filename = filename;
            
			if(!File.Exists(filename))
				return;
        
		}




		private static string GetSectionName(string str) 
		{ 
			// Lines not wrapped in brackets return "", which ReadValue takes as "not a header".
			string retstr="" ; 
			if(str.StartsWith("[") && str.EndsWith("]")) 
				retstr = str.Substring(1,str.Length-2); 
                
			return retstr; 
		} 

     
		private static string GetValueFromString(string str , string key) 
		{ 
			string retstring = "" ; 
			char[] ch = {'='}; 
			string [] tempstr = str.Split(ch, 2); 
			// Splits at the first '=' only, so the value keeps any further '='; a line without '='
			// yields "". The key must match exactly, including spaces.
			if(tempstr.Length == 2 && tempstr[0] == key) 
				retstring = tempstr[1]; 
			return retstring; 
		}

   

		public string ReadValue(string section,string key) 
		{ 
			string retstring = "" ; 
			StreamReader streamreader ; 
			string str = "" ; 
			// Opens the file directly, so unlike the kernel32 calls a missing file throws here.
			streamreader = File.OpenText(filename); 
			try {
			while((str = streamreader.ReadLine()) != null) 
			{ 
				if( GetSectionName(str) == section ) 
					while((str = streamreader.ReadLine()) != null) 
					{ 
						// Stops at the next header or once a value is found. An empty value such
						// as "key=" counts as not found, so scanning goes on.
						if(GetSectionName(str) != "" || retstring != "" ) 
							break ; 
						retstring = GetValueFromString(str , key ) ; 
					} 
			} 
			} finally { streamreader.Close() ; }
			return retstring ;
		} 
	}
}
