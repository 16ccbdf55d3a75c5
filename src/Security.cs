using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UndoIt
{
    /// <summary>
    /// The licence: the serial number that belongs to a licence content such as
    /// UNDOIT_1_NAME@MAIL.COM, and the encrypted record of a registration.
    /// </summary>
    public class Security
    {
        private static readonly byte[] fileKey = Encoding.ASCII.GetBytes("UNDOIT-REGISTRY-");

        public string CreateLicenseKey(string _licenseContent)
        {
            using (var sha = SHA256.Create())
            {
                string hex = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(_licenseContent))).Replace("-", "");
                return string.Join("-", hex.Substring(0, 5), hex.Substring(5, 5), hex.Substring(10, 5), hex.Substring(15, 5), hex.Substring(20, 5));
            }
        }

        public bool CompareSerialNumber(string _serialNumber, string _licenseKey)
        {
            return string.Equals(_serialNumber, _licenseKey, StringComparison.Ordinal);
        }

        /// <summary>
        /// Writes the email and serial number into the info file, encrypts it into the encrypted
        /// file and removes the plain one.
        /// </summary>
        public void EncryptFile(string _email, string _serialNumber, string _infoFile, string _encryptedFile)
        {
            File.WriteAllText(_infoFile, _email + Environment.NewLine + _serialNumber);
            using (var aes = Aes.Create())
            {
                aes.Key = fileKey;
                using (var output = new FileStream(_encryptedFile, FileMode.Create, FileAccess.Write))
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = File.ReadAllBytes(_infoFile);
                        crypto.Write(plain, 0, plain.Length);
                    }
                }
            }
            File.Delete(_infoFile);
        }
    }
}
