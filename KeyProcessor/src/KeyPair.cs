namespace KeyProcessor
{
    // This is here to transfer a privatKey AND a publicKey implicitly from KeyPairGenerator
    public class KeyPair
    {
        public PublicKey publicKey;
        public PrivateKey privateKey;
        /// <summary>
        /// Holds both halves of one generated pair; fields are public and may be reassigned.
        /// </summary>
        public KeyPair(PublicKey publicKey_, PrivateKey privateKey_)
        {
            publicKey = publicKey_;
            privateKey = privateKey_;
        }
    }
}
