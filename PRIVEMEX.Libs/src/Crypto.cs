using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Libs;

namespace PRIVEMEX.Libs
{
    public static class Crypto
    {
        private static string defaultSharedSecret = "SHARED_SECRET_PLACEHOLDER";
        private static byte[] _salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
        private static string _prefix = "PREFIX_PLACEHOLDER";

        /// <summary>
        /// Output layout: 4-byte IV length, the IV, then AES ciphertext of prefix plus text, all
        /// Base64 encoded. Returns null on any failure; empty text or secret throws.
        /// </summary>
        public static string EncryptStringAES(string plainText, bool urlSafe = false, string sharedSecret = "")
        {
            // Only an empty secret means the default; a null secret reaches the next check and
            // throws.
            if (sharedSecret == "")
            {
                sharedSecret = defaultSharedSecret;
            }
            if (string.IsNullOrEmpty(plainText))
                throw new ArgumentNullException("plainText");

            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            string outStr = null; // Encrypted string to return
            Aes aesAlg = null;    // Aes object used to encrypt the data.

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                // Create an Aes object
                // with the specified key and IV.
                aesAlg = Aes.Create("AesManaged");
                // KeySize is in bits, so a 256-bit key needs 32 derived bytes.
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);


                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // prepend the IV
                    msEncrypt.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, 4);
                    // A fresh random IV is written in clear ahead of the data so decryption can
                    // recover it.
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // The writer must be closed before ToArray so the final padded block is
                        // flushed into the stream.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(_prefix + plainText);
                        }
                    }
                    // urlSafe uses Base64Url without padding so the token can sit in a link;
                    // decrypt must use the same setting.
                    if (urlSafe)
                    {
                        outStr = WebEncoders.Base64UrlEncode(msEncrypt.ToArray());
                    }
                    else
                    {
                        outStr = Convert.ToBase64String(msEncrypt.ToArray());
                    }
                }
            }
            catch
            {
                outStr = null;
            }
            finally
            {
                // Clear the Aes object.
                if (aesAlg != null)
                {
                    aesAlg.Clear();
                }
            }
            return outStr;
        }

        /// <summary>
        /// Mirrors EncryptStringAES: the same secret, salt and urlSafe setting are needed, and any
        /// bad input gives null instead of an exception.
        /// </summary>
        public static string DecryptStringAES(string cipherText, bool urlSafe = false, string sharedSecret = "")
        {
            if (sharedSecret == "")
            {
                sharedSecret = defaultSharedSecret;
            }
            if (string.IsNullOrEmpty(cipherText))
                throw new ArgumentNullException("cipherText");

            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            // Declare the Aes object
            // used to decrypt the data.
            Aes aesAlg = null;

            // Declare the string used to hold
            // the decrypted text.
            string outStr = null;

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                // Convert the ciphertext string into a byte array.
                byte[] cipherBytes;
                if (urlSafe)
                {
                    cipherBytes = WebEncoders.Base64UrlDecode(cipherText);
                }
                else
                {
                    cipherBytes = Convert.FromBase64String(cipherText);
                }

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherBytes))
                {
                    // Create an Aes object
                    // with the specified key and IV.
                    aesAlg = Aes.Create("AesManaged");

                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    // Get the initialization vector from the encrypted stream
                    aesAlg.IV = ReadByteArray(msDecrypt);
                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {

                        using (StreamReader sr = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            outStr = sr.ReadToEnd();
                        }
                        // Text that decrypts but does not start with the prefix, or holds nothing
                        // after it, is rejected as not produced by EncryptStringAES.
                        if (string.IsNullOrEmpty(outStr) || (outStr.Length <= _prefix.Length) || (outStr.Left(_prefix.Length) != _prefix))
                        {
                            // Our prefix must match to verify that the decrypted text is genuine.  If not,
                            // the text is rejected and null is returned
                            outStr = null;
                        }
                        else
                        {
                            outStr = outStr.Substring(_prefix.Length);
                        }
                    }
                }
            }
            catch
            {
                outStr = null;
            }
            finally
            {
                // Clear the Aes object.
                if (aesAlg != null)
                {
                    aesAlg.Clear();
                }
            }
            return outStr;
        }

        // since the IV will be different for each encryption,
        // always pre-pend the IV, to make it simpler to reproduce
        // when decrypting
        private static byte[] ReadByteArray(Stream s)
        {
            var rawLength = new byte[sizeof(int)];

            if (s.Read(rawLength, 0, rawLength.Length) != rawLength.Length)
            {
                throw new System.SystemException("Stream did not contain properly formatted byte array");
            }

            // The length read from the stream sets the buffer size, so a wrong length makes the
            // reads below fail or throw.
            var buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
            if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                throw new System.SystemException("Did not read byte array properly");
            }
            return buffer;
        }
    }
}
