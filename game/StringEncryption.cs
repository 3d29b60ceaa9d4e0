using UnityEngine;

using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// 这是一个字符串加密解密类 "StringEncryption"。 
/// '''1、可自定义密钥'''
/// key 密钥， 
/// strEncrypted 密文
/// strToEncrypt 明文
/// 
/// '''2、或用虚拟机的的硬件信息'''
/// </summary>

public class StringEncryption
{

    private static string _key = SystemInfo.deviceUniqueIdentifier;

    /// <summary>
    /// 加密，使用虚拟机的的硬件信息做为密钥
    /// </summary>
    /// <param name="strToEncrypt"></param>
    /// <returns></returns>
    public static string Encrypt(String strToEncrypt)
    {
        try
        {
            return Encrypt(strToEncrypt, _key);
        }
        catch (Exception ex)
        {
            return "Wrong Input. " + ex.Message;
        }
    }

    /// <summary>
    /// 解密，使用虚拟机的的硬件信息做为密钥
    /// </summary>
    /// <param name="strEncrypted"></param>
    /// <returns></returns>
    public static string Decrypt(String strEncrypted)
    {
        try
        {
            return Decrypt(strEncrypted, _key);
        }
        catch (Exception ex)
        {
            return "Wrong Input. " + ex.Message;
        }
    }


    /// <summary>
    /// These functions encrypt and decrypt strings (values) using a secret key.
    /// </summary>
    /// <param name="strToEncrypt">String to be encrypted</param>
    /// <param name="strKey">Password</param>
    /// <returns></returns>
    public static string Encrypt(String strToEncrypt, String strKey)
    {
        try
        {
            // Defining our encoder, we are using TripleDES.
            TripleDESCryptoServiceProvider desEncrypt = new TripleDESCryptoServiceProvider();

            // We are using MD5.
            MD5CryptoServiceProvider hashMd5 = new MD5CryptoServiceProvider();

            byte[] byteTemp;
            byte[] byteHash;

            // Setting our Key, a.k.a the password.
            byteHash = hashMd5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(strKey));
            hashMd5 = null;


            // Feeding the byte Hash to the encoder,
            desEncrypt.Key = byteHash;

            // We are using ECB Mode, and 
            desEncrypt.Mode = CipherMode.ECB;


            // Now, Convert the string to byte array.
            byteTemp = ASCIIEncoding.ASCII.GetBytes(strToEncrypt);


            // And pass it to the DES Encoder, using ECB Mode.
            return Convert.ToBase64String(
                desEncrypt.CreateEncryptor().TransformFinalBlock(
                    byteTemp, 0, byteTemp.Length)
                    );
        }
        catch (Exception ex)
        {
            return "Wrong Input. " + ex.Message;
        }
    } //end Encrypt



    /// <summary>
    /// 
    /// These functions encrypt and decrypt strings (values) using a secret key.
    /// 
    /// </summary>
    /// <param name="strEncrypted">Encrypted string to be decrypted</param>
    /// <param name="strKey">Password</param>
    /// <returns></returns>
    public static string Decrypt(string strEncrypted, string strKey)
    {
        try
        {
            // Defining our encoder, we are using TripleDES.
            TripleDESCryptoServiceProvider DESEncrypt = new TripleDESCryptoServiceProvider();

            // We are using MD5.
            MD5CryptoServiceProvider HashMD5 = new MD5CryptoServiceProvider();

            byte[] byteTemp;
            byte[] byteHash;

            // Setting our Key, a.k.a the password.
            byteHash = HashMD5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(strKey));
            HashMD5 = null;


            // Feeding the byte Hash to the encoder,
            DESEncrypt.Key = byteHash;


            // We are using ECB Mode.
            DESEncrypt.Mode = CipherMode.ECB;



            // Now, Convert the Base64 string to a byte array.
            byteTemp = Convert.FromBase64String(strEncrypted);


            // And pass it to the DES Decoder, using ECB Mode.
            string strResult = ASCIIEncoding.ASCII.GetString(
                DESEncrypt.CreateDecryptor().TransformFinalBlock(
                    byteTemp, 0, byteTemp.Length)
                );


            // Garbage cleaning.
            DESEncrypt = null;


            // HERE YOU GO!
            return strResult;
        }
        catch (Exception ex)
        {
            return "Wrong Input. " + ex.Message;
        }
    } //end Decrypt
}
