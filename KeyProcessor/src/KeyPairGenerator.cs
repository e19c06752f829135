/*
 * Creates a new random elliptic-curve key pair and wraps both halves in the project's PublicKey
 * and PrivateKey types.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace KeyProcessor
{
    public class KeyPairGenerator
    {
        public static KeyPair Generate()
        {
            Org.BouncyCastle.Crypto.Generators.ECKeyPairGenerator pairGenerator = new ECKeyPairGenerator();
            SecureRandom random = new SecureRandom();
            // The generator chooses its curve from this bit strength, so the strength must stay a
            // 256-bit choice that matches the P-256 curve used when keys are parsed from strings.
            KeyGenerationParameters kgp = new KeyGenerationParameters(random, CustomParameters.Strength);
            pairGenerator.Init(kgp);
            AsymmetricCipherKeyPair keys = pairGenerator.GenerateKeyPair();
            return new KeyPair(new PublicKey((ECPublicKeyParameters)keys.Public), new PrivateKey((ECPrivateKeyParameters)keys.Private));
        }
    }
}
