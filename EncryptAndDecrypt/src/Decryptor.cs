/*
 * Reads a Base64 payload laid out as a 4-byte big-endian key length, the key, a 4-byte IV length,
 * the IV, one checksum byte and then the AES ciphertext, and returns the decrypted bytes. The key
 * and IV come from the payload itself, so the AES field's own key is not used and only
 * CreateDecryptor is called on it. The layout matches what Encryptor.Encrypt writes, and lengths
 * are decoded with GlobalInEAndD.ByteArrayToInt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;


namespace EncryptAndDecrypt
{
    public class Decryptor
    {
        public AesManaged AES = new System.Security.Cryptography.AesManaged();
        private System.Security.Cryptography.ICryptoTransform Transformer;

        public byte[] Decrypt(string source)
        {
            byte[] source_byte;
            int position;
            source_byte = System.Convert.FromBase64String(source);
            position = 4;
            // Bytes 0..3 hold the key length; for a 32-byte key they are 0,0,0,32.
            byte[] length_byte = new byte[] { source_byte[position - 4], source_byte[position - 3], source_byte[position - 2], source_byte[position - 1] };

            int Key_length = GlobalInEAndD.ByteArrayToInt(length_byte);     //得到key长度
            List<byte> Key = new List<byte>();                              //读取key
            for (int i = 0; i < Key_length; i++)
            {
                Key.Add(source_byte[position + i]);
            }

            // Skips the key and the next length prefix; with a 32-byte key position becomes 40, so
            // the IV length is read from bytes 36..39 and the IV starts at byte 40.
            position = position + Key_length + 4;
            byte[] length_byte1 = new byte[] { source_byte[position - 4], source_byte[position - 3], source_byte[position - 2], source_byte[position - 1] };
            int va_length = GlobalInEAndD.ByteArrayToInt(length_byte1);     //得到va长度
            List<byte> va = new List<byte>();                              //读取va
            for (int i = 0; i < va_length; i++)
            {
                va.Add(source_byte[position + i]);
            }

            var data_list = source_byte.ToList();
            // jj is the header size before the checksum byte, e.g. 40 + 16 = 56, so removing that
            // many bytes leaves the checksum at index 0. A payload shorter than its stated lengths
            // throws from indexing before this point.
            int jj = position + va_length;
            for (int i = 0; i < jj;i++ )
            {
                data_list.RemoveAt(0);
            }

            int sum_check = 0;
            List<byte> temp_list = new List<byte>();
            temp_list.AddRange(Key);
            temp_list.AddRange(length_byte);
            temp_list.AddRange(va);
            temp_list.AddRange(length_byte1);
            // The checksum byte is summed with the header and then removed so only ciphertext
            // remains.
            temp_list.Add(data_list[0]);
            data_list.RemoveAt(0);
            //检查算法
            foreach (byte temp_byte in temp_list)
            {
                sum_check += (int)temp_byte;
            }

            if (sum_check % 256 != 0)
            {
                throw new SystemException("文件已损坏。");
            }

            Transformer = AES.CreateDecryptor(Key.ToArray(), va.ToArray());
            byte[] data = data_list.ToArray();
            // Any failure in the final block, such as bad padding from altered bytes, is reported
            // with the same corrupted-file exception as a failed checksum.
            try
            {
                return Transformer.TransformFinalBlock(data, 0, data.Length);
            }

            catch (Exception )
            {
                throw new SystemException("文件已损坏。");
            }
        }
    }
}
