/*
 * Holds an EC private key and converts it to and from a decimal string of its scalar, so a key
 * written with ToString can be read back by the string constructor.
 */
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto;

namespace KeyProcessor
{
    public class PrivateKey
    {
        ECPrivateKeyParameters key;

        public PrivateKey(ECPrivateKeyParameters key_)
        {
            key = key_;
        }

        /// <summary>
        /// Reads the scalar as a decimal integer, matching ToString.
        /// </summary>
        public PrivateKey(string s)
        {
            Org.BouncyCastle.Asn1.X9.X9ECParameters ps;
            ps = CustomParameters.ECP();

            // The domain is rebuilt from the named P-256 parameters because the string carries
            // only the scalar.
            ECDomainParameters ecspec = new ECDomainParameters(
                ps.Curve,
                ps.G,
                ps.N,
                ps.H,
                ps.GetSeed());

            BigInteger privateKeyValue = new BigInteger(s);
            key = new ECPrivateKeyParameters(privateKeyValue, ecspec);
        }

        public override string ToString()
        {
            return key.D.ToString();
        }

        public ECPrivateKeyParameters GetKey()
        {
            return key;
        }
    }
}
