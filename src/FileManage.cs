/*
 * Reads and writes the game's encrypted XML data and a few plain marker files. Encrypted text goes
 * through DESC_ with a key. Read-only system files under the streaming assets path use a key
 * fetched from a native library, while user files under the persistent data path use a key the
 * caller passes in. Saving writes the user file and, at most once per three-minute slot, a
 * timestamped User_ backup; loading tries the user file, then the newest readable backup, then the
 * system file of the same name. The static isReadPlayer flag chooses between a direct file read
 * and a WWW read, so the read method depends on which caller set it last.
 */
using UnityEngine;
using System.Text;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

public class FileManage
{
    private static string dataPath = String.Empty;
    private static string persistentDataPath = String.Empty;
    private static bool isReadPlayer;
    private static string m_syspwd;

    /// <summary>
    /// Native entry point that returns the system key; GetSystemPwd calls it once and caches the
    /// result while that result is non-empty.
    /// </summary>
    [DllImport("erpaojni", EntryPoint = "getSysPwd")]
    private static extern String getSysPwd();

    /// <summary>
    /// 写入文件（路径，文件名，数据）
    /// </summary>
    /// <param name="path"></param>
    /// <param name="fileName"></param>
    /// <param name="info"></param>
    /// <returns></returns>
    public static bool WriteFile(string path, string fileName, string info)
    {
        StreamWriter sw = null;
        // CreateText creates a missing file or truncates an existing one, so both branches
        // overwrite it, and the info plus a line break becomes the whole content.
        FileInfo t = new FileInfo(path + "/" + fileName);
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.CreateText();
        }
        //以行的形式写入信息
        sw.WriteLine(info);
        //关闭流
        sw.Flush();
        sw.Close();
        sw.Dispose();

        // Returns true whenever no exception is thrown; errors while opening or writing go to the
        // caller.
        return true;
    }

    /// <summary>
    ///  取得文件（路径，文件名）
    /// </summary>
    /// <param name="path"></param>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string ReadFile(string path, string fileName)
    {
        //使用流的形式读取
        WWW www = new WWW(path + "/" + fileName);
        // Spins until the WWW request finishes, so the call blocks the calling thread.
        while (!www.isDone) { }
        return www.text;
    }
    /// <summary>
    /// 取得文件（路径，文件名）
    /// </summary>
    /// <param name="path"></param>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string ReadFileByWin(string path, string fileName)
    {        
        //使用流的形式读取
        StreamReader sr = null;
        try
        {
            // A missing or unreadable file gives null rather than an exception; ReadDecryptFile
            // and getPayId treat null as no data.
            sr = File.OpenText(path + "/" + fileName);
        }
        catch (Exception e)
        {
            return null;
        }
        StringBuilder fileText = new StringBuilder();
        fileText.Append(sr.ReadToEnd());
        sr.Close();
        sr.Dispose();

        return fileText.ToString();
    }

    //写入加密文件
    public static bool WriteEncryptFile(string path, string fileName, string info, string pwd)
    {
        string out_enc = DESC_.EncryptWithCheck(pwd, info);
        // A null or empty ciphertext is reported as failure, and the file is left untouched.
        if (out_enc == null || String.Empty.Equals(out_enc))
        {
            return false;
        }
        return WriteFile(path, fileName, out_enc);
    }

    //读取解密文件
    public static string ReadDecryptFile(string path, string fileName, string pwd)
    {
        String s = String.Empty;
        // isReadPlayer picks a direct file read for user files and WWW for the streaming-assets
        // path; GetUserFile sets it and turns it off again before it falls back to the system file
        // or returns.
        if (isReadPlayer)
        {
            s = ReadFileByWin(path, fileName);
        }
        else
        {
            s = ReadFile(path, fileName);
        }
        // Missing or empty content and failed decryption both return null, so callers cannot tell
        // them apart.
        if (s == null || String.Empty.Equals(s))
        {
            return null;
        }
        string out_dec = DESC_.DecryptWithCheck(pwd, s);
        if (out_dec == null || String.Empty.Equals(out_dec))
        {
            return null;
        }
        return out_dec;
    }

    //取得解密XML文档
    public static XmlDocument GetXML(string path, string fileName, string pwd)
    {
        string out_dec = FileManage.ReadDecryptFile(path, fileName, pwd);
        if (out_dec == null || String.Empty.Equals(out_dec))
        {
            return null;
        }
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities. LoadXml still throws
        // on malformed text, and GetUserFile catches that.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(out_dec);
        return xmlDoc;
    }

    //保存XML加密文档
    public static bool SavaXML(string path, string fileName, string pwd, XmlDocument xmlDoc)
    {
        if (xmlDoc == null)
        {
            return false;
        }
        // The whole document's markup is encrypted as a single string.
        string decxml = xmlDoc.InnerXml;
        return FileManage.WriteEncryptFile(path, fileName, decxml, pwd);
    }

    //取得系统文件路径    
    public static string GetSystemPath()
    {
        // Cached on the first call; later calls return the same path.
        if (string.IsNullOrEmpty(dataPath))
        {
            dataPath = Application.streamingAssetsPath;
        }
        return dataPath;
    }
    //取得用户文件路径    
    public static string GetUserPath()
    {
        if (string.IsNullOrEmpty(persistentDataPath))
        {
            persistentDataPath = Application.persistentDataPath;
        }
        return persistentDataPath;
    }

    //取得系统文件密钥
    public static string GetSystemPwd()
    {
        if (string.IsNullOrEmpty(m_syspwd))
        {
            m_syspwd = getSysPwd();
        }
        return m_syspwd;
    }

    //获得系统访问文件信息
    public static System.Xml.XmlDocument GetSystemFile(string fileName)
    {
        return GetXML(GetSystemPath(), fileName, GetSystemPwd());
    }
    //将文件加密并存储
    public static bool EncryptSystemFile(string inputFileName, string outputFileName)
    {
        // Reads the plain input through WWW and writes it, encrypted with the system key, into the
        // same streaming assets folder.
        string s = ReadFile(GetSystemPath(), inputFileName);

        return WriteEncryptFile(GetSystemPath(), outputFileName, s, GetSystemPwd());
    }

    //取得玩家的文件目录
    public static System.Xml.XmlDocument GetUserFile(string fileName, string pwd)
    {
        // Turned off before the system-file fallback, which is read through WWW, and again before
        // returning.
        isReadPlayer = true;
        XmlDocument xmlDoc = null;
        //当前时间之后创建的文档都抛弃
        DateTime dt = DateTime.Now;
        if (xmlDoc == null)
        {
            try
            {
                FileInfo info = new FileInfo(GetUserPath() + "/" + fileName);
                if (info != null && DateTime.Compare(info.CreationTime, dt) <= 0)
                {
                    xmlDoc = GetXML(GetUserPath(), fileName, pwd);
                }
            }
            catch (Exception e)
            {
                // A read that throws, such as one on malformed XML, deletes the main user file so
                // that the backups are tried next.
                File.Delete(GetUserPath() + "/" + fileName);
            }
        }
        // _isOK becomes true whenever the backup scan runs, and the second scan below runs only
        // when the main file loaded, so old backups are pruned on either path.
        bool _isOK = false;
        int file_count = 0;
        if (xmlDoc == null)
        {
            DirectoryInfo dyInfo = new DirectoryInfo(GetUserPath());
            //取得所有文件
            FileInfo[] fis = dyInfo.GetFiles("User_*");
            // Only the save's backups (User_*, as SaveUserFile names them) are scanned, so the guide
            // and pay files stay. They are sorted newest first, so the first readable one is the most
            // recent backup, and only the 48 newest backups are kept.
            Array.Sort(fis, delegate(FileInfo x, FileInfo y) { return y.CreationTime.CompareTo(x.CreationTime); });

            foreach (FileInfo info in fis)
            {
                // file_count counts the backups kept so far. An unreadable file that gets deleted
                // is taken off the count, and once the count passes 48 each further file is
                // deleted and taken off; with 50 readable backups, the two oldest are deleted.
                ++file_count;
                // Once a backup has loaded, later ones are only counted and pruned, not read.
                if (xmlDoc == null && DateTime.Compare(info.CreationTime, dt) <= 0)
                {
                    try
                    {
                        xmlDoc = GetXML(GetUserPath(), info.Name, pwd);
                    }
                    catch (Exception e)
                    {
                        --file_count;
                        File.Delete(GetUserPath() + "/" + info.Name);
                        xmlDoc = null;
                    }
                }
                if (file_count > 48)
                {
                    --file_count;
                    File.Delete(GetUserPath() + "/" + info.Name);
                }
            }
            _isOK = true;
        }
        if (!_isOK)
        {
            DirectoryInfo dyInfo = new DirectoryInfo(GetUserPath());
            //取得所有文件
            FileInfo[] fis = dyInfo.GetFiles("User_*");
            Array.Sort(fis, delegate(FileInfo x, FileInfo y) { return y.CreationTime.CompareTo(x.CreationTime); });

            foreach (FileInfo info in fis)
            {
                ++file_count;
                if (file_count > 48)
                {
                    --file_count;
                    File.Delete(GetUserPath() + "/" + info.Name);
                }
            }
        }
        // With no user data, the system file of the same name is read through WWW with the system
        // key.
        if (xmlDoc == null)
        {
            isReadPlayer = false;
            xmlDoc = GetSystemFile(fileName);
        }
        isReadPlayer = false;
        return xmlDoc;
    }
    //加密玩家的文件目录
    public static bool SaveUserFile(string fileName, string data, string pwd)
    {
        DateTime dt = DateTime.Now;
        // The fields are joined without padding and minutes are grouped in threes: 14:07 gives
        // hour 14 and slot 2. The backup is written only if that name does not exist yet, so each
        // slot gets one backup at most.
        string filename = string.Format("User_{0}{1}{2}{3}{4}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute / 3);
        FileInfo info = new FileInfo(GetUserPath() + "/" + filename);
        if (!info.Exists)
        {
            // The backup's result is ignored; the return value comes only from writing the main
            // file.
            FileManage.WriteEncryptFile(GetUserPath(), filename, data, pwd);
        }
        return FileManage.WriteEncryptFile(GetUserPath(), fileName, data, pwd);
    }

    /// <summary>
    /// Returns true when the guide marker file is created now and false when it already exists; any
    /// error deletes the marker and also returns true.
    /// </summary>
    public static bool JudNewUser()
    {
        try
        {
            StreamWriter sw = null;
            FileInfo t = new FileInfo(GetUserPath() + "/guide");
            if (!t.Exists)
            {
                sw = t.CreateText();
                //以行的形式写入信息
                sw.WriteLine("请勿删除");
                //关闭流
                sw.Flush();
                sw.Close();
                sw.Dispose();
                return true;
            }
            return false;
        }
        catch (Exception e)
        {
            File.Delete(GetUserPath() + "/guide");
            return true;
        }
    }

    public static int getPayId()
    {
        try
        {
            StreamWriter sw = null;
            FileInfo t = new FileInfo(GetUserPath() + "/pay");
            if (!t.Exists)
            {
                return 1;
            }
            // The pay file holds one integer as text. A missing or empty file gives 1, and text
            // that does not parse deletes the file and gives 1.
            string line = ReadFileByWin(GetUserPath(), "pay");
            if (string.IsNullOrEmpty(line))
            {
                return 1;
            }
            else
            {
                int id = int.Parse(line);
                return id;
            }
        }
        catch (Exception e)
        {
            File.Delete(GetUserPath() + "/pay");
            return 1;
        }
    }

    public static void writePay(string value)
    {
        // Overwrites the pay file with the value, which getPayId later parses as an integer.
        FileManage.WriteFile(GetUserPath(), "pay", value);
    }
}
