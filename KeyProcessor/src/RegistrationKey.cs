/*
 * Produces and checks registration keys. Generate signs a fixed text with a private key, puts the
 * ASCII bytes of the key prefix in front and returns the result as Base64. Verify reverses that
 * layout, checks the signature with the matching public key and throws on any failure.
 */
using System;
using System.Text;

namespace KeyProcessor
{
    public class RegistrationKey
    {
        private static string plainText = "ContinuousFormatting";
        private static string keyPrefix = "CF1";

        public static string Generate(PrivateKey privateKey)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();

            byte[] allBytes = encoding.GetBytes(keyPrefix);
            int signatureStart = allBytes.Length;
            Signature signature = new Signature(plainText, privateKey);
            byte[] signatureBytes = signature.GetData();
            Array.Resize(ref allBytes, allBytes.Length + signatureBytes.Length);
            Array.Copy(signatureBytes, 0, allBytes, signatureStart, signatureBytes.Length);
            return Convert.ToBase64String(allBytes);
        }

        public static void Verify(string registrationKey, PublicKey publicKey)
        {
            byte[] allBytes = Convert.FromBase64String(registrationKey);
            // The prefix takes three bytes, so a decoded key of three bytes or fewer cannot hold a
            // signature and is rejected.
            if (allBytes.Length <= keyPrefix.Length)
            {
                throw new ApplicationException("The key is too short.");
            }

            ASCIIEncoding encoding = new ASCIIEncoding();
            string prefix = encoding.GetString(allBytes, 0, keyPrefix.Length);

            if (prefix != keyPrefix)
            {
                throw new ApplicationException("Unrecognized key format.");
            }

            byte[] signatureBytes = new byte[0];
            // Everything after the prefix is the signature. For example, a 73-byte key yields a
            // 70-byte signature copied from offset 3.
            int signatureSize = allBytes.Length - keyPrefix.Length;
            Array.Resize(ref signatureBytes, signatureSize);
            Array.Copy(allBytes, keyPrefix.Length, signatureBytes, 0, signatureSize);

            Signature signature = new Signature(signatureBytes);
            if (!signature.Verify(plainText, publicKey))
            {
                throw new ApplicationException("Invalid key.");
            }
        }
    }
}
