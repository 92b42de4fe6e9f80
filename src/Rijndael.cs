// The game's own save-file cipher, missing from the sources and written from Gamemanager's use.
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the save file: AES (Rijndael with a 128-bit block) in CBC mode, with the AES key and a
/// check key both derived from the key string. The data is the random IV, the ciphertext, then an
/// HMAC-SHA256 of both, so a wrong key or damaged data makes Decrypt throw.
/// </summary>
public class Rijndael
{
    const int IvSize = 16;
    const int MacSize = 32;

    public byte[] Encrypt(string text, string key)
    {
        byte[] aesKey, macKey;
        DeriveKeys(key, out aesKey, out macKey);
        using (Aes aes = Aes.Create())
        {
            aes.Key = aesKey;
            aes.GenerateIV();
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);

            byte[] data = new byte[IvSize + cipher.Length + MacSize];
            aes.IV.CopyTo(data, 0);
            cipher.CopyTo(data, IvSize);
            byte[] mac = HMACSHA256.HashData(macKey, data.AsSpan(0, IvSize + cipher.Length));
            mac.CopyTo(data, IvSize + cipher.Length);
            return data;
        }
    }

    public string Decrypt(byte[] data, string key)
    {
        if (data == null || data.Length < IvSize + 16 + MacSize)
        {
            throw new CryptographicException("The encrypted data is too short.");
        }
        byte[] aesKey, macKey;
        DeriveKeys(key, out aesKey, out macKey);
        int cipherLength = data.Length - IvSize - MacSize;
        byte[] mac = HMACSHA256.HashData(macKey, data.AsSpan(0, IvSize + cipherLength));
        if (!CryptographicOperations.FixedTimeEquals(mac, data.AsSpan(IvSize + cipherLength, MacSize)))
        {
            throw new CryptographicException("The key is wrong or the data is damaged.");
        }
        using (Aes aes = Aes.Create())
        {
            aes.Key = aesKey;
            byte[] plain = aes.DecryptCbc(data.AsSpan(IvSize, cipherLength), data.AsSpan(0, IvSize));
            return Encoding.UTF8.GetString(plain);
        }
    }

    // SHA-512 of the key string: the first half is the AES-256 key, the second the HMAC key.
    static void DeriveKeys(string key, out byte[] aesKey, out byte[] macKey)
    {
        byte[] hash = SHA512.HashData(Encoding.UTF8.GetBytes(key));
        aesKey = hash[..32];
        macKey = hash[32..];
    }
}
