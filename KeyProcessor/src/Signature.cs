/*
 * Wraps ECDSA signature bytes, either produced from text and a private key or taken as given, and
 * checks them against text and a public key.
 */
using System.Text;
using Org.BouncyCastle.Crypto;

namespace KeyProcessor
{
    public class Signature
    {
        private byte[] data;

        public Signature(string plainText, PrivateKey key)
        {
            data = CreateSigner(plainText, key.GetKey(), true).GenerateSignature();
        }

        public Signature(byte[] data_)
        {
            data = data_;
        }

        public bool Verify(string plainText, PublicKey key)
        {
            return CreateSigner(plainText, key.GetKey(), false).VerifySignature(data);
        }

        public byte[] GetData()
        {
            return data;
        }

        /// <summary>
        /// Shared setup: the signer is initialised for signing or verifying before the text's ASCII
        /// bytes are fed in, which leaves only the final generate or verify step to the caller.
        /// </summary>
        private ISigner CreateSigner(string plainText, ICipherParameters key, bool forSigning)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] plainBytes = encoding.GetBytes(plainText);
            ISigner signer = CustomParameters.GetSigner();
            signer.Init(forSigning, key);
            signer.BlockUpdate(plainBytes, 0, plainBytes.Length);
            return signer;
        }
    }
}
