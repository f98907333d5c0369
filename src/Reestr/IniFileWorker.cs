namespace Reestr {
using System;
using System.Runtime.InteropServices;   //Подключаем пространство имен
using System.Text; // Для класса StringBuilder
public class IniFileWorker
{


    private string filename;
    //параметры: Название секции, имя ключа, значение, путь к файлу ini
    
    //объявляем две функцииio Win32 API для работы с ini-файлами
    //функция, записывающая пару ключ-значение в заданную секцию
    [DllImport("kernel32")] //Подключаем kernel32.dll и описываем его функцию WritePrivateProfileStringA
        
    private static extern long WritePrivateProfileString(string section,
        string key,
        string val,  // Тип string использован для удобства, ниже перегруженная функция с типом StringBuilder
        string filePath);
    
    [DllImport("kernel32")]
        
    private static extern int GetPrivateProfileString(string section,
        string key,
        string def,
        StringBuilder retVal, //Используется тип StringBuilder, так как снаружи вначале неизвестен размер строки
        int size,
        string filePath);
    public string path; // Публичная переменная пути к инишнику
    //конструктор. Устанавливает путь к ini-файлу
    public IniFileWorker(string filename)
    {
    // The path is kept even if the file is missing: the first write creates it.
        path = filename;
        this.filename = filename;
    if( !System.IO.File.Exists(filename) ) // Если файла не существует, то выходим из конструктора
           return ;
    }
    private static string GetSectionName(string str)
    {
    string st = "";
    // Exact match only: surrounding spaces or a comment after "]" make the line count as not a
    // section.
    if(str.StartsWith("[") && str.EndsWith("]"))
           st = str.Substring(1, str.Length - 2);
    return st;
    }
    private static string GetValueFromString(string str, string key)
    {
    string st = "";
    // Only the first '=' splits the line: "k=a=b" yields "a=b"; a line without '=' yields "".
    // Spaces around the key stop it matching.
    string[] arr = str.Split(new char[] {'='}, 2);
    if(arr.Length == 2 && arr[0] == key) st = arr[1];
    return st;
    }
    public string ReadValue(string section, string key)
    {
    string value = "";
    System.IO.StreamReader reader;
    string temp = "";
        
    reader = System.IO.File.OpenText(this.filename);
    try {
    while((temp = reader.ReadLine()) != null)
       {
    if(GetSectionName(temp) == section)
    {
            while((temp = reader.ReadLine()) != null)
            {
               // Stops at the next section or at the first line that matched. Stopping on the
               // first match means a key with an empty value reads as not found.
               if( GetSectionName(temp) != "" || value != "")
               break; // Если дошли до новой секции, или ключ уже считан, выходим из цикла
               value = GetValueFromString(temp, key);
            }

    }
    
            
    }
    } finally { reader.Close(); }
    return value;
    }
    // Записать в инишник
    public void IniWriteValue(string Section, string Key, string Value)
    {
        WritePrivateProfileString(Section, Key, Value, this.path);
    }

    // Считать из инишника
    public string IniReadValue(string Section, string Key)
    {
        StringBuilder temp = new StringBuilder(255);
        // Values longer than 254 characters are cut off. A missing key returns the empty default.
        GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
        return temp.ToString();
    }
}
}
