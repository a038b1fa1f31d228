/*
 * Wraps DES string encryption. Text is encoded as UTF-8, encrypted with an 8-character ASCII key
 * and an 8-byte IV, and returned as Base64, and Decrypt reverses each step. Both methods throw
 * Exception for empty text, an empty key, a key not 8 characters long or an IV not 8 bytes long,
 * and both clear the provider in finally.
 */
using System;
using System.Security.Cryptography;
using System.IO;

	public class DESC
	{
		/// <summary>
		/// DESC加密字符串
		/// </summary>
		/// <param name="EncryptString">加密字符</param>
		/// <param name="EncryptKey">密钥,8位</param>
		/// <param name="m_btIV">偏移值，不足8位无效</param>
		public static string Encrypt(string EncryptString, string EncryptKey, byte[] m_btIV)
		{
			if (string.IsNullOrEmpty(EncryptString))
			{ throw new Exception("密文不得为空"); }
			if (string.IsNullOrEmpty(EncryptKey))
			{ throw new Exception("密钥不得为空"); }
			if (EncryptKey.Length != 8)
			{ throw new Exception("密钥必须为8位"); }
			
            if (m_btIV.Length != 8)
			{ throw new Exception("IV必须为8位byte"); }
			string EncryptResultString = string.Empty;
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			try
			{
				byte[] Data = System.Text.Encoding.UTF8.GetBytes(EncryptString);
				MemoryStream memoryStream = new MemoryStream();
				// DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, so the output
				// is a multiple of 8 bytes: a 5-byte input becomes 8 bytes, which is 12 Base64
				// characters.
				CryptoStream Stream = new CryptoStream(memoryStream, DES.CreateEncryptor(System.Text.Encoding.ASCII.GetBytes(EncryptKey), m_btIV), CryptoStreamMode.Write);
				Stream.Write(Data, 0, Data.Length);
				// FlushFinalBlock writes the padded last block, so reading memoryStream before
				// this call would miss it.
				Stream.FlushFinalBlock();
				EncryptResultString = Convert.ToBase64String(memoryStream.ToArray());
				memoryStream.Close();
				memoryStream.Dispose();
				Stream.Close();
				Stream.Dispose();
			}
			catch (IOException ex)
			{ throw ex; }
			catch (CryptographicException ex)
			{ throw ex; }
			catch (ArgumentException ex)
			{ throw ex; }
			catch (Exception ex)
			{ throw ex; }
			finally
			{ DES.Clear(); }
			return EncryptResultString;
		}

        	/// <summary>
		/// DESC解密字符串
		/// </summary>
		/// <param name="DecryptString">解密字符</param>
		/// <param name="DecryptKey">密钥，8位</param>
		/// <param name="m_btIV">偏移值</param>
		public static string Decrypt(string DecryptString, string DecryptKey, byte[] m_btIV)
		{
			if (string.IsNullOrEmpty(DecryptString))
			{ throw new Exception("密文不得为空"); }
			if (string.IsNullOrEmpty(DecryptKey))
			{ throw new Exception("密钥不得为空"); }
			if (DecryptKey.Length != 8)
			{ throw new Exception("密钥必须为8位"); }
			
			if (m_btIV.Length != 8)
			{ throw new Exception("IV必须为8位byte"); }

			string DecryptResultString = string.Empty;
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			try
			{
				// Input that is not valid Base64 throws FormatException here, and a wrong key or
				// IV can end in a CryptographicException at FlushFinalBlock. Both are rethrown by
				// the catch blocks.
				byte[] byteEncryptString = Convert.FromBase64String(DecryptString);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream Stream = new CryptoStream(memoryStream, DES.CreateDecryptor(System.Text.Encoding.ASCII.GetBytes(DecryptKey), m_btIV), CryptoStreamMode.Write);
				Stream.Write(byteEncryptString, 0, byteEncryptString.Length);
				Stream.FlushFinalBlock();
				// The plaintext bytes are read back as UTF-8, matching the encoding used in
				// Encrypt.
				DecryptResultString = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
				memoryStream.Close();
				memoryStream.Dispose();
				Stream.Close();
				Stream.Dispose();
			}
			catch (IOException ex)
			{ throw ex; }
			catch (CryptographicException ex)
			{ throw ex; }
			catch (ArgumentException ex)
			{ throw ex; }
			catch (Exception ex)
			{ throw ex; }
			finally
			{ DES.Clear(); }
			return DecryptResultString;
		}


	}
