/*
 * Derives a 128-bit AES key with PBKDF2 from a fixed passphrase and a caller-supplied salt string,
 * which GetNewUserDataSaltValue can generate. Encrypt and CreateCryptoStream encrypt with that
 * key, and DecryptBytes and DecryptString reverse it through the private Decrypt. Every path
 * builds the same Rijndael setup: CBC, PKCS7 padding, 128-bit blocks and the shared initVector. So
 * ciphertext decrypts only with a key derived from the same passphrase and salt. Encrypt and
 * Decrypt serialize on the instance lock.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.AccessControl;
using Selletor.CloudBackup.Common;

namespace Selletor.CloudBackup.HostServices
{
    public class DataSecurity
    {
        //DataSecurity algorithm should not be changed after ship, otherwise already backed up data cannot be decrypted
        string passPhrase = "DefaultPassPhrasePlaceholder";
        string initVector = "@1B2c3D4e5F6g7H8";
        int passwordIterations = 1000;
        string hashAlgorithm = "SHA1";

        //To derive AES data encryption key from User Account Password
        public byte[] GenerateUserDataKey(string serviceCEKSalt)
        {
            try
            {
                byte[] key;

                // The enum value is read as a bit count, so dividing it by 8 gives the byte length
                // requested from the derivation.
                var aesKeySize = EncryptionALGOKeySizes.AES_CBC_128;

                int aesKeyInBits = (int)aesKeySize;

                // The salt is the string's ASCII bytes, and Rfc2898DeriveBytes throws when the
                // salt is shorter than 8 bytes, so the string needs at least 8 characters.
                byte[] cekSalt = System.Text.Encoding.ASCII.GetBytes(serviceCEKSalt);

                // With this constructor PBKDF2 uses HMAC-SHA1, so the same passphrase, salt and
                // 1000 iterations always yield the same key.
                Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(passPhrase, cekSalt, passwordIterations);

                key = deriveBytes.GetBytes(aesKeyInBits / 8);

                return key;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The returned stream writes ciphertext into fs. The caller must call FlushFinalBlock or
        /// dispose it to emit the padded last block, and closing it also closes fs.
        /// </summary>
        public Stream CreateCryptoStream(FileStream fs, byte[] key)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);


            RijndaelManaged managedAlgo = new RijndaelManaged();
            managedAlgo.Mode = CipherMode.CBC;
            managedAlgo.Padding = PaddingMode.PKCS7;
            // A 128-bit block matches AES, which needs a 16-byte IV; the 16 ASCII characters of
            // initVector supply exactly that.
            managedAlgo.BlockSize = 128;
            ICryptoTransform encryptor = managedAlgo.CreateEncryptor(key, initVectorBytes);
            CryptoStream cs = new CryptoStream(fs, encryptor, CryptoStreamMode.Write);
            return cs;
        }
        public string GetNewUserDataSaltValue()
        {
            byte[] randomBytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }
            // The mask clears the sign bit, so the result lies between 0 and 2147483647. For
            // example, bytes read as -5 (0xFFFFFFFB) become 0x7FFFFFFB, giving "2147483643".
            return (BitConverter.ToInt32(randomBytes, 0) & int.MaxValue).ToString();
        }

        public byte[] Encrypt(byte[] plainTextBytes, byte[] securityKey)
        {
            lock (this)
            {
                MemoryStream memoryStream = null;
                CryptoStream cryptoStream = null;

                try
                {
                    var initVectorBytes = Encoding.ASCII.GetBytes(initVector);

                    RijndaelManaged managedAlgo = new RijndaelManaged();
                    managedAlgo.Mode = CipherMode.CBC;
                    managedAlgo.Padding = PaddingMode.PKCS7;
                    managedAlgo.BlockSize = 128;
                    var encryptor = managedAlgo.CreateEncryptor(securityKey, initVectorBytes);
                    memoryStream = new MemoryStream();
                    cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    // PKCS7 always adds 1 to 16 bytes, so 20 plaintext bytes give 32, 16 give 32,
                    // and 0 give 16.
                    cryptoStream.FlushFinalBlock();

                    byte[] cipherTextBytesTemp = memoryStream.ToArray();

                    memoryStream.Close();
                    cryptoStream.Close();
                    return cipherTextBytesTemp;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Runs on both success and failure, so the streams are released even when
                    // encryption throws.
                    if (memoryStream != null)
                        memoryStream.Close();
                    if (cryptoStream != null)
                        cryptoStream.Clear();
                }
            }
        }

        /// <summary>
        /// PKCS7 padding never makes plaintext longer than its ciphertext, so a buffer the size of
        /// the input always holds the result. A wrong key or damaged padding makes Read throw a
        /// CryptographicException.
        /// </summary>
        byte[] Decrypt(byte[] cipherTextBytes, out int decryptedByteCount, byte[] securityKey)
        {
            lock (this)
            {
                MemoryStream memoryStream = null;
                CryptoStream cryptoStream = null;

                try
                {
                    var initVectorBytes = Encoding.ASCII.GetBytes(initVector);
                    RijndaelManaged managedAlgo = new RijndaelManaged();
                    managedAlgo.Mode = CipherMode.CBC;
                    managedAlgo.Padding = PaddingMode.PKCS7;
                    managedAlgo.BlockSize = 128;
                    var decryptor = managedAlgo.CreateDecryptor(securityKey, initVectorBytes);
                    memoryStream = new MemoryStream(cipherTextBytes);
                    cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
                    var plainTextBytesTemp = new byte[cipherTextBytes.Length];
                    decryptedByteCount = 0;
                    int bytesRead;
                    // Read may return fewer bytes than asked, so the loop keeps reading until the
                    // buffer is full or Read returns 0.
                    while (decryptedByteCount < plainTextBytesTemp.Length &&
                           (bytesRead = cryptoStream.Read(plainTextBytesTemp, decryptedByteCount, plainTextBytesTemp.Length - decryptedByteCount)) > 0)
                        decryptedByteCount += bytesRead;
                    // Trims the buffer to the real length; a 32-byte ciphertext of 20 plaintext
                    // bytes yields a 20-byte array.
                    var plainTextBytes = new byte[decryptedByteCount];
                    Array.Copy(plainTextBytesTemp, plainTextBytes, decryptedByteCount);
                    memoryStream.Close();
                    cryptoStream.Close();
                    return plainTextBytes;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (memoryStream != null)
                        memoryStream.Close();
                    if (cryptoStream != null)
                        cryptoStream.Close();
                }
            }
        }

        public byte[] DecryptBytes(byte[] cipherTextBytes, byte[] key)
        {
            try
            {
                int decryptedByteCount = 0;
                // The count is dropped because the returned array is already trimmed to it.
                return Decrypt(cipherTextBytes, out decryptedByteCount, key);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string DecryptString(string cipherText, byte[] key)
        {
            try
            {
                // The input must be Base64, or Convert throws a FormatException before any
                // decryption.
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
                int decryptedByteCount = 0;
                byte[] textBytes = Decrypt(cipherTextBytes, out decryptedByteCount, key);
                // The decrypted bytes are read as UTF-8 text.
                var plainText = Encoding.UTF8.GetString(textBytes, 0, decryptedByteCount);
                return plainText;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
