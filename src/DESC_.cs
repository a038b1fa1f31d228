/*
 * Adds key derivation and an MD5 check on top of DESC. A static code string is turned into the DES
 * key by a native call, cached per code in pwdTable, and into the IV by InitIV. The WithCheck
 * variants append and verify a 32-character MD5 hex digest, and the StaticData methods use the
 * player's UserMac as the code. Each public method returns null when an argument is empty or null.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Text;

public class DESC_
{
    // 密码哈希表
    private static Hashtable pwdTable = new Hashtable();
    // 用于填充IV的字节
    private static byte[] byt = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    // 加解密用的IV
    private static byte[] IV = new byte[8];
    
    // 简单加密方法
    public static string Encrypt(string pwdInfo, string data)
    {
        // 预先判断参数合法性
        if (string.Empty.Equals(pwdInfo) || string.Empty.Equals(data) || pwdInfo == null || data == null) return null;
        
        // 由静态码取得实际加密密码
        string fPwd = getFPwd(pwdInfo);
        // 取得加密用IV
        InitIV(pwdInfo);

        // InitIV fills the shared static IV, so it must run right before each DESC call that reads
        // it.
        return DESC.Encrypt(data, fPwd, IV);
    }

    // 简单解密方法
    public static string Decrypt(string pwdInfo, string data)
    {
        // 预先判断参数合法性
        if (string.Empty.Equals(pwdInfo) || string.Empty.Equals(data) || pwdInfo == null || data == null) return null;

        // 由静态码取得实际加密密码
        string fPwd = getFPwd(pwdInfo);
        // 取得解密用IV
        InitIV(pwdInfo);

        return DESC.Decrypt(data, fPwd, IV);
    }

    // 带有md5校验的加密方法
    public static string EncryptWithCheck(string pwd, string data)
    {
        if (string.Empty.Equals(pwd) || string.Empty.Equals(data) || pwd == null || data == null) return null;

        // 取数据md5
        byte[] md5Byts = new byte[32];
        if (!getCheckPwd(md5Byts, data)) return null;

        // The digest is 32 ASCII hex characters, so these 32 bytes decode back to the same
        // 32-character string.
        string md5Key = System.Text.Encoding.UTF8.GetString(md5Byts);
        // 串接待加密数据
        string fData = data + md5Key;

        return Encrypt(pwd, fData);
    }

    // 带有md5校验的解密方法
    public static string DecryptWithCheck(string pwd, string data)
    {
        if (string.Empty.Equals(pwd) || string.Empty.Equals(data) || pwd == null || data == null) return null;
		
        string decData = Decrypt(pwd, data);
        byte[] src = System.Text.Encoding.UTF8.GetBytes(decData);
        // Anything of 32 bytes or fewer cannot hold both data and digest, so it is rejected.
        if (src.Length <= 32) return null;

        // 解密数据和md5值串接
        byte[] dst = new byte[src.Length - 32];
        // The first length minus 32 bytes are the data, and the last 32 are the stored digest
        // compared below. For a 5-byte text the decrypted string is 37 bytes.
        Array.Copy(src, dst, dst.Length);

        // 取待校验比对md5
        string oData = System.Text.Encoding.UTF8.GetString(dst);
        byte[] md5Byts = new byte[32];
        if (!getCheckPwd(md5Byts, oData)) return null;

        for (int i = 0; i < 32; i++)
        {
            if (md5Byts[i] != src[src.Length - 32 + i])
            {
                return null;
            }
        }

        return oData;
    }

    // 获取md5
    private static bool getCheckPwd(byte[] checkByt, string data)
    {
        // Hashes the UTF-8 text itself, not a file, because pathOrData is false.
        string md5 = MD5_.getFileHash(data, false);
        if (string.Empty.Equals(md5) || md5 == null) return false;
        byte[] srcMd5 = System.Text.Encoding.UTF8.GetBytes(md5);

        for (int i = 0; i < 32; i++)
        {
            if (i >= srcMd5.Length) break;
            checkByt[i] = srcMd5[i];
        }

        return true;
    }

    // 将静态码转为实际加密密码，结果缓存在哈希表中
    private static string getFPwd(string pwd)
    {
        string fPwd = string.Empty;
        try
        {
            // Each code is derived natively once and then served from the cache. If the call
            // throws, the empty result makes DESC.Encrypt or DESC.Decrypt throw on the empty key.
            if (pwdTable.Contains(pwd))
            {
                fPwd = pwdTable[pwd].ToString();
            }
            else
            {
                // 由本地库计算加密密码
                fPwd = getFPwdErPao(pwd, pwd.Length);
                pwdTable.Add(pwd, fPwd);
            }
        }
        catch (Exception e)
        {
            Debug.Log("------------ " + e.ToString());
        }

        return fPwd;
    }

    // 初始化IV
    // 取静态字符串，如果不足8则从一个特定的byte数组中填充至8个byte
    // 取最后一位与（字符串长度-8）取模，从模开始取8个byte构成一个新的8byte数组
    private static void InitIV(string pwd)
    {
        byte[] src = System.Text.Encoding.UTF8.GetBytes(pwd);

        if (src.Length <= 8)
        {
            for (int i = 0; i < 8; i++)
            {
                if (i < src.Length) IV[i] = src[i];
                else IV[i] = byt[8 - src.Length];
            }
        }
        else
        {
            // For a 12-byte code whose last byte is 65, count is 4 and start is 1, so the IV is
            // bytes 1 to 8. The start never exceeds length - 9, so the code's last byte is never
            // part of the IV.
            int start = src[src.Length - 1];
            int count = src.Length - 8;
            start %= count;

            for (int j = 0; j < 8; j++)
            {
                IV[j] = src[start + j];
            }
        }
    }

    // 加密上传参数方法
    public static string EncryptStaticData(string data)
    {
        if (string.IsNullOrEmpty(data))
        {
            return null;
        }

        // UserMac is the static code for both key and IV, so the data only decrypts with the same
        // UserMac.
        return DESC_.Encrypt(PlayerData.Instance.UserMac, data);
    }

    // 解密服务器返回数据
    public static string DecryptStaticData(string data)
    {
        if (string.IsNullOrEmpty(data))
        {
            return null;
        }

        return DESC_.Decrypt(PlayerData.Instance.UserMac, data);
    }

    // 本地库导出函数
    [System.Runtime.InteropServices.DllImport("erpaojni")]
    private static extern string getFPwdErPao(string data, int len);
}
