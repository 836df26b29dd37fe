/*
 * Provides symmetric encryption for settings and user data, plus key derivation. Each public
 * encrypt or decrypt method stores the caller's key in the securityKey field and then calls a
 * private helper. Under a lock on the instance, that helper builds a RijndaelManaged transform
 * (CBC, 128-bit block, PKCS7, initVector as IV), and the key's length picks the AES variant.
 * GenerateKey and GenerateUserDataKey derive key bytes from a passphrase and salt with
 * Rfc2898DeriveBytes. GetNewUserDataSaltValue makes a fresh numeric salt string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Common
{
    public class Security
    {
        #region Fields(5)

        /// <summary>
        /// GenerateKey replaces this with any non-empty userPassword and the replacement persists
        /// on this instance, so a later GenerateUserDataKey call derives from the last user
        /// password instead.
        /// </summary>
        private string passPhrase = "DefaultPassPhrasePlaceholder";
        // can be any string - initial vector for CBC mode
        private string initVector = "@1B2c3D4e5F6g7H8";
        // number of iterations to perform when hashing
        private int passwordIterations = 1000;
        // can be "SHA1", "MD5" - hashing algorithm 
        private string hashAlgorithm = "SHA1";
        /// <summary>
        /// Holds the key for the next helper call; each public method assigns it immediately before
        /// calling Encrypt, Decrypt or DecryptUserData, which read it from here instead of taking a
        /// key argument.
        /// </summary>
        private byte[] securityKey;

        #endregion Fields

        /// <summary>
        /// Function to Encrypt the plain text using RijndaelManaged Encryption Algorithm.
        /// </summary>
        /// <param name="plainText">Plain Text</param>
        /// <param name="key">Key to Encrypt</param>
        /// <returns>Encrypted String</returns>
        public string EncryptString(string plainText, byte[] key)
        {
            try
            {
                // Text becomes UTF-8 bytes and the cipher bytes become Base64, which DecryptString
                // reverses; e.g. five ASCII characters encrypt to one 16-byte block and 24 Base64
                // characters.
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                securityKey = key;
                byte[] cipherTextBytes = Encrypt(plainTextBytes);
                string cipherText = Convert.ToBase64String(cipherTextBytes);
                return cipherText;
            }
            catch (Exception ex)
            {
                // Any failure, such as a null plainText or a key of unsupported length, is wrapped
                // in the library's exception type with code SecurityException and the original as
                // inner exception.
                JALREMEXException scbue = new JALREMEXException("Error in EncryptString", ex);
                scbue.Code = JALREMEXExceptionCode.SecurityException;
                throw scbue;
            }
        }


        /// <summary>
        /// Function to Encrypt the bytes using RijndaelManaged Encryption Algorithm
        /// </summary>
        /// <param name="plainTextBytes">Bytes array to be encrypted</param>
        /// <param name="key">Encryption Key</param>
        /// <returns>Bytes array encrypted</returns>
        public byte[] EncryptBytes(byte[] plainTextBytes, byte[] key)
        {
            try
            {
                // Same path as EncryptString but on raw bytes, returning the cipher bytes without
                // Base64.
                securityKey = key;
                return Encrypt(plainTextBytes);
            }
            catch (Exception ex)
            {
                JALREMEXException scbue = new JALREMEXException("Error in EncryptBytes", ex);
                scbue.Code = JALREMEXExceptionCode.SecurityException;
                throw scbue;
            }
        }

        /// <summary>
        /// Helper function to encrypt the bytes
        /// </summary>
        /// <param name="plainTextBytes">Bytes array to be encrypted</param>
        /// <returns>Encrypted Bytes array</returns>
        private byte[] Encrypt(byte[] plainTextBytes)
        {
            // The lock makes calls on one instance run one at a time inside this helper and the
            // two decrypt helpers.
            lock (this)
            {
                MemoryStream memoryStream = null;
                CryptoStream cryptoStream = null;

                try
                {
                    // Convert strings into byte arrays.
                    // Let us assume that strings only contain ASCII codes.
                    // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
                    // encoding.
                    byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);

                    // Create uninitialized Rijndael encryption object.
                    RijndaelManaged symmetricKey = new RijndaelManaged();

                    // It is reasonable to set encryption mode to Cipher Block Chaining
                    // (CBC). Use default options for other symmetric key parameters.
                    symmetricKey.Mode = CipherMode.CBC;
                    // PKCS7 pads every input, even an exact multiple of 16 bytes, so output length
                    // is the next multiple of 16 above the input length: 16 input bytes give 32
                    // output bytes.
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    // A 128-bit block makes RijndaelManaged behave as AES, and the IV built from
                    // initVector must then be 16 bytes or CreateEncryptor throws.
                    symmetricKey.BlockSize = 128;

                    // Generate encryptor from the existing key bytes and initialization 
                    // vector. Key size will be defined based on the number of the key 
                    // bytes.
                    ICryptoTransform encryptor = symmetricKey.CreateEncryptor(securityKey,
                                                                              initVectorBytes);

                    // Define memory stream which will be used to hold encrypted data.
                    memoryStream = new MemoryStream();

                    // Define cryptographic stream (always use Write mode for encryption).
                    cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                    // Start encrypting.
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

                    // Finish encrypting.
                    cryptoStream.FlushFinalBlock();

                    // Convert our encrypted data from a memory stream into a byte array.
                    byte[] cipherTextBytes = memoryStream.ToArray();

                    // Close both streams.
                    memoryStream.Close();
                    cryptoStream.Close();

                    // The array is complete only because FlushFinalBlock ran before ToArray;
                    // without it the padded last block would be missing.
                    return cipherTextBytes;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Close();
                    }

                    if (cryptoStream != null)
                    {
                        // Clear releases the crypto stream's resources; the memory stream was
                        // already closed above, and closing it again has no further effect.
                        cryptoStream.Clear();
                    }
                }
            }

        }


        /// <summary>
        /// Function to Decrypt the cipher text using RijndaelManaged Decryption Algorithm
        /// </summary>
        /// <param name="cipherText">Cipher Text</param>
        /// <param name="key">Key to Decrypt</param>
        /// <returns>Decrypted string</returns>
        public string DecryptString(string cipherText, byte[] key)
        {
            try
            {
                // Input must be Base64 as produced by EncryptString; invalid Base64 throws
                // FormatException, which is wrapped below.
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
                securityKey = key;
                int decryptedByteCount = 0;
                byte[] plainTextBytes = Decrypt(cipherTextBytes, out decryptedByteCount);
                // Decrypt already trims its result to decryptedByteCount, so this decodes the
                // whole returned array as UTF-8.
                string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                return plainText;
            }
            catch (Exception ex)
            {
                JALREMEXException scbue = new JALREMEXException("Error in DecryptString for text :" + cipherText, ex);
                scbue.Code = JALREMEXExceptionCode.SecurityException;
                throw scbue;
            }
        }

        /// <summary>
        /// Function to decrypt the bytes array using RijndaelManaged Decryption Algorithm
        /// </summary>
        /// <param name="cipherTextBytes">Bytes array to be decrypted</param>
        /// <param name="key">Key to Decrypt</param>
        /// <returns>Bytes array decrypted</returns>
        public byte[] DecryptBytes(byte[] cipherTextBytes, byte[] key)
        {

            try
            {
                int decryptedByteCount = 0;
                securityKey = key;
                // The count from the helper is not needed because the returned array is already
                // exactly that long.
                return Decrypt(cipherTextBytes, out decryptedByteCount);
            }
            catch (Exception ex)
            {
                JALREMEXException scbue = new JALREMEXException("Error in DecryptBytes", ex);
                scbue.Code = JALREMEXExceptionCode.SecurityException;
                throw scbue;
            }
        }

        /// <summary>
        /// Function to decrypt the bytes array that is using for GetBytes
        /// </summary>
        /// <remarks>GetBytes uses CipherMode.PKCS7 for decryption</remarks>
        /// <param name="cipherTextBytes">Bytes array to be decrypted</param>
        /// <param name="key">Key to decrypt</param>
        /// <returns>Bytes decrypted</returns>
        public byte[] DecryptUserDataBytes(byte[] cipherTextBytes, byte[] key)
        {

            try
            {
                int decryptedByteCount = 0;
                securityKey = key;
                // Goes through DecryptUserData, which applies the same cipher settings as Decrypt,
                // so bytes from EncryptBytes with the same key decrypt either way.
                return DecryptUserData(cipherTextBytes, out decryptedByteCount);
            }
            catch (Exception ex)
            {
                JALREMEXException scbue = new JALREMEXException("Error in DecryptBytes", ex);
                scbue.Code = JALREMEXExceptionCode.SecurityException;
                throw scbue;
            }
        }
        /// <summary>
        /// Helper function to decrypt the bytes array
        /// </summary>
        /// <param name="cipherTextBytes">Byte array to be decrypted</param>
        /// <param name="decryptedByteCount">out param to hold the number of decrypted bytes</param>
        /// <returns>Decrypted Bytes Array</returns>
        private byte[] Decrypt(byte[] cipherTextBytes, out int decryptedByteCount)
        {
            lock (this)
            {
                MemoryStream memoryStream = null;
                CryptoStream cryptoStream = null;
                try
                {
                    byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
                    RijndaelManaged symmetricKey = new RijndaelManaged();
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    symmetricKey.BlockSize = 128;
                    ICryptoTransform decryptor = symmetricKey.CreateDecryptor(securityKey,
                                                                              initVectorBytes);

                    // Define memory stream which will be used to hold encrypted data.
                    memoryStream = new MemoryStream(cipherTextBytes);

                    // Define cryptographic stream (Read mode for decryption).
                    cryptoStream = new CryptoStream(memoryStream, decryptor,
                                                            CryptoStreamMode.Read);

                    // Since at this point we don't know what the size of decrypted data
                    // will be, allocate the buffer long enough to hold ciphertext;
                    // plaintext is never longer than ciphertext.
                    byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                    // Start decrypting.
                    decryptedByteCount = 0;
                    // Read can return fewer bytes than asked, so the loop keeps reading until the
                    // stream returns 0 or the buffer is full; e.g. 32 bytes of ciphertext for a
                    // 20-byte message end with decryptedByteCount = 20.
                    int bytesRead;
                    while (decryptedByteCount < plainTextBytes.Length &&
                           (bytesRead = cryptoStream.Read(plainTextBytes, decryptedByteCount, plainTextBytes.Length - decryptedByteCount)) > 0)
                    {
                        decryptedByteCount += bytesRead;
                    }
                    // The buffer was sized to the ciphertext, so it is trimmed here to the real
                    // length and callers get exactly the plaintext with no trailing zero bytes.
                    byte[] result = new byte[decryptedByteCount];

                    Array.Copy(plainTextBytes, result, decryptedByteCount);
                    // Close both streams.
                    memoryStream.Close();
                    cryptoStream.Close();
                    return result;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Close();
                    }
                    if (cryptoStream != null)
                    {
                        cryptoStream.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Helper function to the Decrypt the bytes array in which the Bytes are encrypted using RijndaelManaged.CreateEncryptor()
        /// </summary>
        /// <remarks>because GetBytes uses CipherMode.PKCS7</remarks>
        /// <param name="cipherTextBytes">Bytes to be decrypted</param>
        /// <param name="decryptedByteCount">out param to hold exactbyte count of decrypted data</param>
        /// <returns>Decrypted Bytes</returns>
        private byte[] DecryptUserData(byte[] cipherTextBytes, out int decryptedByteCount)
        {
            // Runs the same steps as Decrypt with identical mode, block size and padding; only the
            // order of setting BlockSize and Padding differs.
            lock (this)
            {
                MemoryStream memoryStream = null;
                CryptoStream cryptoStream = null;
                try
                {
                    byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
                    RijndaelManaged symmetricKey = new RijndaelManaged();
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.BlockSize = 128;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    ICryptoTransform decryptor = symmetricKey.CreateDecryptor(securityKey,
                                                                              initVectorBytes);

                    // Define memory stream which will be used to hold encrypted data.
                    memoryStream = new MemoryStream(cipherTextBytes);

                    // Define cryptographic stream (Read mode for decryption).
                    cryptoStream = new CryptoStream(memoryStream, decryptor,
                                                            CryptoStreamMode.Read);

                    // Since at this point we don't know what the size of decrypted data
                    // will be, allocate the buffer long enough to hold ciphertext;
                    // plaintext is never longer than ciphertext.
                    byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                    // Start decrypting.
                    decryptedByteCount = 0;
                    int bytesRead;
                    while (decryptedByteCount < plainTextBytes.Length &&
                           (bytesRead = cryptoStream.Read(plainTextBytes, decryptedByteCount, plainTextBytes.Length - decryptedByteCount)) > 0)
                    {
                        decryptedByteCount += bytesRead;
                    }
                    byte[] result = new byte[decryptedByteCount];

                    Array.Copy(plainTextBytes, result, decryptedByteCount);
                    // Close both streams.
                    memoryStream.Close();
                    cryptoStream.Close();
                    return result;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Close();
                    }
                    if (cryptoStream != null)
                    {
                        cryptoStream.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Helper function to generate the key
        /// </summary>
        /// <param name="userPassword">User understandable passphrase</param>
        /// <param name="saltValue">Salt Value</param>
        /// <param name="hashKeySize">Key Size</param>
        /// <returns>Key Generated</returns>
        public byte[] GenerateKey(string userPassword, string saltValue, EncryptionALGOKeySizes hashKeySize)
        {
            try
            {
                // The enum value is a bit count, so AES_CBC_256 becomes 32 key bytes and
                // AES_CBC_128 becomes 16 after the division below.
                int keySize = (int)hashKeySize;
                // The salt is ASCII-encoded, so non-ASCII characters turn into '?', and
                // Rfc2898DeriveBytes throws if the salt is shorter than 8 bytes.
                byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
                // A null or empty password keeps the current passPhrase, so the key then depends
                // only on the salt and that stored passphrase.
                if (userPassword != null && userPassword != string.Empty)
                {
                    passPhrase = userPassword;
                }

                // The same passphrase, salt and passwordIterations always give the same bytes,
                // which lets the same key be rebuilt later for decryption.
                Rfc2898DeriveBytes key1 = new Rfc2898DeriveBytes(passPhrase, saltValueBytes, passwordIterations);

                // Use the password to generate pseudo-random bytes for the encryption
                // key. Specify the size of the key in bytes (instead of bits).
                byte[] keyBytes = key1.GetBytes(keySize / 8);

                return keyBytes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the new Salt Value for User Data
        /// this was salt value keeps on change
        /// </summary>
        /// <returns>New Salt Value in String formate</returns>
        public string GetNewUserDataSaltValue()
        {            
            byte[] randomBytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }
            // Four random bytes become an Int32, and masking with int.MaxValue clears the sign bit
            // so the salt is never negative; e.g. bytes FF FF FF FF give -1, which masks to
            // 2147483647.
            return (BitConverter.ToInt32(randomBytes, 0) & int.MaxValue).ToString(); 
        }

        /// <summary>
        /// This will generate a key using the salt that is stored in settings operaion.This is dedicated for you userdata encryption only
        /// </summary>
        /// <remarks>this will use a fixed encryption algorithm AES_CBC_128</remarks>
        /// <param name="saltValue"></param>
        /// <returns></returns>
        public byte[] GenerateUserDataKey(string saltValue)
        {
            try
            {
                // User data keys are always 128 bits, 16 bytes, whatever size other keys use.
                EncryptionALGOKeySizes hashKeySize = EncryptionALGOKeySizes.AES_CBC_128;
                int keySize = (int)hashKeySize;
                byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

                // This derivation always uses the instance passPhrase, never a caller password, so
                // two instances give the same key only when their passphrases match.
                Rfc2898DeriveBytes key1 = new Rfc2898DeriveBytes(passPhrase, saltValueBytes, passwordIterations);

                // Use the password to generate pseudo-random bytes for the encryption
                // key. Specify the size of the key in bytes (instead of bits).
                byte[] keyBytes = key1.GetBytes(keySize / 8);

                return keyBytes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
