/*
 * Decrypts a whole stream with Rijndael into memory and returns the plaintext as a MemoryStream
 * rewound to its start.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LanriNor.AppResources;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.DecryptionDroid))]
namespace LanriNor.Droid
{
    public class DecryptionDroid : IDecryption
    {
        public Stream Def(Stream inFile, string password)
        {
            Rijndael cy = Rijndael.Create();
            cy.KeySize = 256;
            cy.BlockSize = 256;
            
            // Key and IV are the ASCII bytes of the password; the IV must match the 256-bit block,
            // so the password has to encode to exactly 32 bytes, which also gives a 256-bit key.
            cy.Key = Encoding.ASCII.GetBytes(password);
            cy.IV = Encoding.ASCII.GetBytes(password);
            ICryptoTransform tr = cy.CreateDecryptor();
            CryptoStream crFileDec = new CryptoStream(inFile, tr,
                CryptoStreamMode.Read);
            MemoryStream mstream = new MemoryStream();
            BinaryWriter fWriter = new BinaryWriter(mstream);
            Byte[] buffer = new Byte[64 * 1024];
            int length;
            while ((length = crFileDec.Read(buffer, 0, buffer.Length))
                > 0)
            {
                fWriter.Write(buffer, 0, length);
            }
            // Closing the CryptoStream also closes inFile.
            crFileDec.Close();
            mstream.Position = 0x00;
            return mstream;
        }
    }
}
