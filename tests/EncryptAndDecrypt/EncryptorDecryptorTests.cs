/*
 * Checks the .mcs image encryption. Encryptor output is wrapped in an XML file by GlobalInEAndD,
 * read back and decrypted to equal bytes. Decryptor rejects packed data that has a flipped or
 * missing byte.
 */
using System;
using System.IO;
using System.Text;
using EncryptAndDecrypt;
using Xunit;

namespace Bravevia.Tests.EncryptAndDecrypt
{
    public class EncryptorDecryptorTests
    {
        [Fact]
        public void McsFileComesBackByteEqualThroughTheXmlWrapper()
        {
            byte[] mcs = Encoding.ASCII.GetBytes(":020000040000FA\r\n:10000000FFFFFFFFAA9955660C0000E00000000071\r\n");
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string written = Path.Combine(dir, "NK300-TOP-R1.2.3.mcsex");

            // Hardware and version come from the source file name passed here:
            // NK300-TOP-R1.2.3.mcs gives NK300 and 1.2.3.
            GlobalInEAndD.CreateXMLFile(new Encryptor().Encrypt(mcs), @"D:\Fpga\NK300-TOP-R1.2.3.mcs", written);

            string hardware = null, version = null, data = null;
            GlobalInEAndD.LoadXMLFile(written, ref hardware, ref version, ref data);
            Assert.Equal("NK300", hardware);
            Assert.Equal("1.2.3", version);
            Assert.Equal(mcs, new Decryptor().Decrypt(data));
        }

        [Fact]
        public void ChangedKeyFailsTheChecksumAndTruncatedDataFailsTheCipher()
        {
            byte[] packed = Convert.FromBase64String(new Encryptor().Encrypt(new byte[100]));

            byte[] badKey = (byte[])packed.Clone();
            // One bit flipped at offset 5 of the decoded package must end in the same
            // SystemException message as a cut cipher.
            badKey[5] ^= 0x01;
            var ex = Assert.Throws<SystemException>(() => new Decryptor().Decrypt(Convert.ToBase64String(badKey)));
            Assert.Equal("文件已损坏。", ex.Message);

            // Dropping the last five bytes leaves data that cannot be deciphered.
            byte[] truncated = new byte[packed.Length - 5];
            Array.Copy(packed, truncated, truncated.Length);
            ex = Assert.Throws<SystemException>(() => new Decryptor().Decrypt(Convert.ToBase64String(truncated)));
            Assert.Equal("文件已损坏。", ex.Message);
        }
    }
}
