/*
 * Encrypts text with DES under a password-derived key, and reverses it. Encrypt draws a fresh
 * random IV, derives an 8-byte key from the password with that IV as salt, and returns Base64 of
 * the IV followed by the ciphertext. TryDecrypt reads the first 8 bytes back as the IV, derives
 * the same key and decrypts the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public class DESEncryption : IEncryption
{
    /// <summary>
    /// Key-derivation round count. It must match between Encrypt and TryDecrypt, so changing it
    /// leaves values that are already stored undecryptable.
    /// </summary>
    private const int Iterations = 10;

    #region IEncryption Members
    public string Encrypt(string plainText, string password)
    {
        if (plainText == null) { throw new ArgumentNullException("plainText"); }
        if (String.IsNullOrEmpty(password)) { throw new ArgumentNullException("password"); }

        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        provider.GenerateIV();

        Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, provider.IV, Iterations);

        byte[] bytes = key.GetBytes(8);

        using (MemoryStream mstream = new MemoryStream())
        {
            using (CryptoStream cstream = new CryptoStream(mstream, provider.CreateEncryptor(bytes, provider.IV), CryptoStreamMode.Write))
            {
                // The IV goes straight to the memory stream before any plaintext enters the crypto
                // stream, so it sits unencrypted at the front of the output.
                mstream.Write(provider.IV, 0, provider.IV.Length);

                byte[] plainBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

                cstream.Write(plainBytes, 0, plainBytes.Length);
                cstream.FlushFinalBlock();

                return Convert.ToBase64String(mstream.ToArray());
            }
        }
    }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {
        // Null or empty input returns false with an empty plaintext instead of throwing.
        if (String.IsNullOrEmpty(cipherText) || String.IsNullOrEmpty(password))
        {
            plainText = String.Empty;
            return false;
        }

        try
        {
            byte[] encryptedBytes = Convert.FromBase64String(cipherText);

            using (MemoryStream mstream = new MemoryStream(encryptedBytes))
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                // After the IV is read, the stream is positioned at the ciphertext, which the
                // crypto stream then reads.
                mstream.Read(iv, 0, iv.Length);

                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, iv, Iterations);

                byte[] bytes = key.GetBytes(8);

                using (CryptoStream cstream = new CryptoStream(mstream, provider.CreateDecryptor(bytes, iv), CryptoStreamMode.Read))
                {
                    using (StreamReader sreader = new StreamReader(cstream))
                    {
                        plainText = sreader.ReadToEnd();
                        return true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in Base64 parsing, key derivation or decryption ends up here and is
            // reported as false with an empty plaintext.
            Console.WriteLine(ex);
            plainText = String.Empty;
            return false;
        }
    }
    #endregion
}
