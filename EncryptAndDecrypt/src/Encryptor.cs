/*
 * Encrypts a byte array with AES and returns a Base64 string that carries its own key and IV, in
 * the header layout Decryptor.Decrypt reads back. The key and IV are generated once in the
 * constructor, so every Encrypt call on one instance uses the same key, IV and transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace EncryptAndDecrypt
{
    public class Encryptor
    {
        public AesManaged AES;
        
        private ICryptoTransform Transformer;
        

        public Encryptor()
        {
            AES = new AesManaged();
            AES.GenerateIV();
            AES.GenerateKey();
            Transformer = AES.CreateEncryptor();
        }

        public string Encrypt(byte[] source)
        {
            List<byte> data = new List<byte>();
            // The ciphertext is produced first but appended last, after the header and checksum
            // byte.
            byte[] data_check_final = Transformer.TransformFinalBlock(source, 0, source.Length);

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
            // Makes the header sum plus this byte a multiple of 256: a sum of 1000 leaves 232,
            // giving 24. A sum already divisible by 256 gives 256, which the byte cast turns into
            // 0.
            byte sum_check_byte = (byte)(256 - (sum_check)%256);
            data.Add(sum_check_byte);

            data.AddRange(data_check_final);

            return System.Convert.ToBase64String(data.ToArray());
        }
    }
}
