/*
 * Combines encryption and decryption in one class using the same Base64 payload layout as
 * Encryptor and Decryptor: 4-byte big-endian key length, key, 4-byte IV length, IV, one checksum
 * byte and the ciphertext. Encrypt generates a new random key and IV on the shared AES instance on
 * every call, while Decrypt ignores that instance's key and takes key and IV from the payload.
 * Both methods overwrite Trans, so each call replaces the transform left by the previous one.
 * Because the layout and checks are the same, payloads from this class and from Encryptor can be
 * read by either Decrypt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace EncryptAndDecrypt
{
    /// <summary>
    /// 演示AES例程
    /// </summary>
    public class Transformer
    {
        public AesManaged AES = new AesManaged();
        private ICryptoTransform Trans;



        // encrypt的源
        public string Encrypt(byte[] source)
        {
            List<byte> data = new List<byte>();
            // The key and IV must be regenerated before CreateEncryptor so the new transform uses
            // them; they stay on AES afterwards, replacing whatever a previous call left.
            AES.GenerateKey();
            AES.GenerateIV();
            Trans = AES.CreateEncryptor();                                  //使用AES随机生产的key创建加密算法
            byte[] before = Trans.TransformFinalBlock(source, 0, source.Length);

            //准备将所有加密参数写入文件
            byte[] Key_length_byte = GlobalInEAndD.IntToByteArray(AES.Key.Length);
            data.AddRange(Key_length_byte);     //写入key的长度
            data.AddRange(AES.Key);             //写入key
            byte[] IV_length_byte = GlobalInEAndD.IntToByteArray(AES.IV.Length);
            data.AddRange(IV_length_byte);      //写入iv的长度
            data.AddRange(AES.IV);              //写入IV
            //实施协议检查
            int sum_check = 0;
            foreach (byte temp_write in Key_length_byte)
            {
                sum_check = sum_check + (int)temp_write;
            }
            foreach (byte temp_write in AES.Key)
            {
                sum_check = sum_check + (int)temp_write;
            }
            foreach (byte temp_write in IV_length_byte)
            {
                sum_check = sum_check + (int)temp_write;
            }
            foreach (byte temp_write in AES.IV)
            {
                sum_check = sum_check + (int)temp_write;
            }
            // Balances the checksum: with length bytes, key and IV summing to 1000, 1000 % 256 is
            // 232 and the byte is 24, bringing the total to 1024; a sum divisible by 256 yields
            // 256, which the cast turns into 0.
            byte sum_check_byte = (byte)(256 - (sum_check) % 256);
            data.Add(sum_check_byte);

            data.AddRange(before);

            return Convert.ToBase64String(data.ToArray());
        }

        // decrypt的源
        public byte[] Decrypt(string source)
        {
            byte[] data;
            List<byte> data_list;
            byte[] source_byte;
            List<byte> Key;
            List<byte> va;
            int position;
            source_byte = System.Convert.FromBase64String(source);
            position = 4;
            byte[] length_byte = new byte[] { source_byte[position - 4], source_byte[position - 3], source_byte[position - 2], source_byte[position - 1] };

            int Key_length = GlobalInEAndD.ByteArrayToInt(length_byte);     //得到key长度
            Key = new List<byte>();                              //读取key
            for (int i = 0; i < Key_length; i++)
            {
                Key.Add(source_byte[position + i]);
            }

            // Moves past the key and the IV length prefix, e.g. 4 + 32 + 4 = 40 for a 32-byte key,
            // so the IV length sits at bytes 36..39.
            position = position + Key_length + 4;
            byte[] length_byte1 = new byte[] { source_byte[position - 4], source_byte[position - 3], source_byte[position - 2], source_byte[position - 1] };
            int va_length = GlobalInEAndD.ByteArrayToInt(length_byte1);     //得到va长度
            va = new List<byte>();                              //读取va
            for (int i = 0; i < va_length; i++)
            {
                va.Add(source_byte[position + i]);
            }

            data_list = source_byte.ToList();
            // Drops the header up to the end of the IV (56 bytes for a 32-byte key and 16-byte
            // IV), leaving the checksum byte first.
            int jj = position + va_length;
            for (int i = 0; i < jj; i++)
            {
                data_list.RemoveAt(0);
            }

            int sum_check = 0;
            List<byte> temp_list = new List<byte>();
            temp_list.AddRange(Key);
            temp_list.AddRange(length_byte);
            temp_list.AddRange(va);
            temp_list.AddRange(length_byte1);
            temp_list.Add(data_list[0]);
            data_list.RemoveAt(0);
            //检查算法
            foreach (byte temp_byte in temp_list)
            {
                sum_check += (int)temp_byte;
            }

            // Fails unless the length bytes, key, IV and checksum byte sum to a multiple of 256; a
            // single changed header byte always shifts the sum by 1..255 and is caught.
            if (sum_check % 256 != 0)
            {
                throw new SystemException("文件已损坏。");
            }

            Trans = AES.CreateDecryptor(Key.ToArray(), va.ToArray());
            data = data_list.ToArray();
            // Padding or key failures in the final block surface as the same corrupted-file
            // exception as a failed checksum.
            try
            {
                return Trans.TransformFinalBlock(data, 0, data.Length);
            }

            catch (Exception )
            {
                throw new SystemException("文件已损坏。");
            }
        }
    }
}
