/*
 * Encrypts and decrypts strings with AES and carries the ciphertext as Base64. The key and IV are
 * derived from a passphrase and salt through Rfc2898DeriveBytes. Both methods derive identically,
 * so text encrypted by one round-trips through the other.
 */
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Valratra.Utils
{
  public static class EncryptionHelper 
  {
    public static string Encrypt(string clearText) 
    {
      string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
      // These are UTF-16 bytes, which Decrypt reads back with Encoding.Unicode; any other encoding
      // would garble the text.
      byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
      using(Aes encryptor = Aes.Create()) 
      {
        // With this constructor, Rfc2898DeriveBytes runs PBKDF2 with HMAC-SHA1 and 1000
        // iterations.
        Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
        encryptor.Key = pdb.GetBytes(32);
        // The IV is the next 16 bytes of the same derived stream after the 32-byte key. This order
        // must match in Decrypt.
        encryptor.IV = pdb.GetBytes(16);
        using(MemoryStream ms = new MemoryStream()) 
        {
          using(CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write)) 
          {
            cs.Write(clearBytes, 0, clearBytes.Length);
            // Closing flushes the final padded block into the memory stream, so reading the stream
            // earlier would lose the tail.
            cs.Close();
          }
          // Ciphertext grows in 16-byte blocks. For example, "hi" is 4 UTF-16 bytes, padded to 16,
          // which gives 24 Base64 characters.
          clearText = System.Convert.ToBase64String(ms.ToArray());
        }
      }
      return clearText;
    }

    public static string Decrypt(string cipherText) 
    {
      string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
      // Restores plus signs that URL or form decoding turns into spaces, which would otherwise
      // break Base64 parsing.
      cipherText = cipherText.Replace(" ", "+");
      // Throws FormatException when the text is not valid Base64.
      byte[] cipherBytes = System.Convert.FromBase64String(cipherText);
      using(Aes encryptor = Aes.Create()) 
      {
        Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
        encryptor.Key = pdb.GetBytes(32);
        encryptor.IV = pdb.GetBytes(16);
        using(MemoryStream ms = new MemoryStream()) 
        {
          using(CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write)) 
          {
            cs.Write(cipherBytes, 0, cipherBytes.Length);
            // A mismatched key or damaged input can throw CryptographicException here when the
            // final padding check fails.
            cs.Close();
          }
          cipherText = Encoding.Unicode.GetString(ms.ToArray());
        }
      }
      return cipherText;
    }
  }
}
