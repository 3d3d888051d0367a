/*
 * Stores strings in PlayerPrefs under the MD5 hex of the key, with the value encrypted by
 * DESEncryption under the given password.
 */
using System.Text;
using UnityEngine;

public static class SecurePlayerPrefs 
{
    public static void SetString(string key, string value, string password)
    {
        DESEncryption cs = new DESEncryption();

        string cryptoKey = GenerateMD5(key);
        string cryptoValue = cs.Encrypt(value, password);

        UnityEngine.PlayerPrefs.SetString(cryptoKey, cryptoValue);
    }

    public static string GetString(string key, string password)
    {
        string cryptoKey = GenerateMD5(key);

        if (UnityEngine.PlayerPrefs.HasKey(cryptoKey))
        {
            DESEncryption cs = new DESEncryption();

            string cryptoValue = UnityEngine.PlayerPrefs.GetString(cryptoKey);
            string value;

            // The success flag is ignored. A failed decrypt leaves value empty, so callers get an
            // empty string.
            cs.TryDecrypt(cryptoValue, password, out value);

            return value;
        }

        return string.Empty;
    }

    public static string GetString(string key, string defaultValue, string password)
    {
        // The default applies only when the hashed key is absent, not when decryption fails.
        if (HasKey(key))
        {
            return GetString(key, password);
        }

        return defaultValue;
    }


    public static bool HasKey(string key)
    {
        string mdHash = GenerateMD5(key);
        bool returnValue = UnityEngine.PlayerPrefs.HasKey(mdHash);

        return returnValue;
    }

    static string GenerateMD5(string text)
    {
        var md5 = System.Security.Cryptography.MD5.Create();
        byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(text);
        byte[] hash = md5.ComputeHash(inputBytes);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // Writing each byte as two uppercase hex digits turns the 16-byte hash into a
            // 32-character key.
            sb.Append(hash[i].ToString("X2"));
        }

        return sb.ToString();
    }
}
