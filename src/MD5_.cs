/*
 * Returns the MD5 of a file's bytes or of a string's UTF-8 bytes as uppercase hex. A missing file
 * gives "err" and other exceptions propagate.
 */
using System.IO;
using System.Security.Cryptography;

public class MD5_
{
    // 获取数据的MD5值
    public static string getFileHash(string fileData, bool pathOrData = true)
    {
        try
        {
            byte[] src = null;
            if (pathOrData)
            {
                // With pathOrData true the argument is treated as a file path and opened for
                // reading.
                FileStream fs = new FileStream(fileData, FileMode.Open);
                int len = (int)fs.Length;
                src = new byte[len];
                fs.Read(src, 0, len);
                fs.Close();
            }
            else
            {
                src = System.Text.Encoding.UTF8.GetBytes(fileData);
            }

            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] dst = md5.ComputeHash(src);

            string val = string.Empty;
            // Each of the 16 digest bytes becomes two hex digits, giving 32 characters.
            foreach (var item in dst)
            {
                val += item.ToString("X2");
            }
            return val;
        }
        catch (System.IO.FileNotFoundException)
        {
            return "err";
        }
    }
}
