/*
 * Holds the curve and algorithm settings. ECP supplies the P-256 domain used when keys are rebuilt
 * from strings, CreatePublicKey wraps a point on that curve, and GetSigner returns a fresh ECDSA
 * signer for each sign or verify.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Asn1.X9;

namespace KeyProcessor
{
    class CustomParameters
    {
        public static int Strength = 256;
        public static X9ECParameters ECP()
        {
            return Org.BouncyCastle.Asn1.Nist.NistNamedCurves.GetByName("P-256");
        }

        public static Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters CreatePublicKey(Org.BouncyCastle.Math.EC.ECPoint q)
        {
            return new Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters("ECDH", q, Org.BouncyCastle.Asn1.Sec.SecObjectIdentifiers.SecP256r1);
        }

        public static ISigner GetSigner()
        {
            return Org.BouncyCastle.Security.SignerUtilities.GetSigner("ECDSA");
        }
    }
}
