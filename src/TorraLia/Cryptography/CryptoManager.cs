/*
 * Encrypts and decrypts strings and Json.NET-serialized objects of type T with AES, taking the key
 * and IV from Constant.Constant on every call. The object path serializes to JSON, encrypts the
 * text to bytes and returns Base64; the reverse path decodes Base64, decrypts to text and
 * deserializes it back to T.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using TorraLia.Constant;
using Newtonsoft.Json;

namespace TorraLia.Cryptography
{
	public static class CryptoManager<T>
	{
		// https://msdn.microsoft.com/fr-fr/library/system.security.cryptography.aes(v=vs.110).aspx

		public static Byte[] EncryptToBytes_Aes(String data)
		{
			// Null or empty text throws ArgumentNullException; serializing any value, even null,
			// yields non-empty JSON, so the object path does not reach this.
			if (data == null || data.Length <= 0)
				throw new ArgumentNullException("Data");

			Byte[] encrypted;

			using (Aes aesAlg = Aes.Create())
			{
				aesAlg.Key = Constant.Constant.CryptoKey;
				aesAlg.IV = Constant.Constant.CryptoIv;

				ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

				using (MemoryStream msEncrypt = new MemoryStream())
				{
					using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
					{
						using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
						{
							swEncrypt.Write(data);
						}
						// The ciphertext is read only after the writer is disposed, which closes
						// the CryptoStream and writes the final padded block.
						encrypted = msEncrypt.ToArray();
					}
				}
			}

			return encrypted;
		}

		public static String EncryptToString_Aes(T data)
		{
			String json = JsonConvert.SerializeObject(data);
			var encryptedData = EncryptToBytes_Aes(json);
			return Convert.ToBase64String(encryptedData);
		}

		public static String DecryptFromBytes_Aes(Byte[] cipherdata)
		{
			if (cipherdata == null || cipherdata.Length == 0)
				throw new ArgumentNullException("cipherText");

			String decrypted = null;

			using (Aes aesAlg = Aes.Create())
			{
				aesAlg.Key = Constant.Constant.CryptoKey;
				aesAlg.IV = Constant.Constant.CryptoIv;

				ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

				using (MemoryStream msDecrypt = new MemoryStream(cipherdata))
				{
					using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
					{
						using (StreamReader srDecrypt = new StreamReader(csDecrypt))
						{
							decrypted = srDecrypt.ReadToEnd();
						}
					}
				}
			}
			return decrypted;
		}

		public static T DecryptFromString_Aes(String cipher)
		{
			if (cipher.Length == 0)
				return default(T);

			try
			{
				var encryptedData = Convert.FromBase64String(cipher);
				var decryptedData = DecryptFromBytes_Aes(encryptedData);
				return JsonConvert.DeserializeObject<T>(decryptedData);
			}
			catch (FormatException)
			{
				return default(T);
			}
		}
	}
}
