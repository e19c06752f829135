/*
 * Holds an EC public key and converts it to and from text. ToString writes x and y as decimal
 * integers joined by one space, and the string constructor reads that form back into a point on
 * P-256.
 */
using System;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Utilities.Encoders;

namespace KeyProcessor
{
    public class PublicKey
    {
        ECPublicKeyParameters key;

        public PublicKey(ECPublicKeyParameters key_)
        {
            key = key_;
        }

        public PublicKey(string s)
        {
            string[] coordinates;

            // The text is split on a single space, so "123 456" gives x = 123 and y = 456; text
            // with no space has no second element to read.
            coordinates = s.Split(' ');

            X9ECParameters ps = CustomParameters.ECP();
            
            FpCurve curve = (FpCurve) ps.Curve;
            ECFieldElement q1x = new FpFieldElement(curve.Q, new BigInteger(coordinates[0]));
            ECFieldElement q1y = new FpFieldElement(curve.Q, new BigInteger(coordinates[1]));
            ECPoint q = new FpPoint(curve, q1x, q1y);

            key = CustomParameters.CreatePublicKey(q);
        }

        public ECPublicKeyParameters GetKey()
        {
            return key;
        }

        public override string ToString()
        {
            return key.Q.X.ToBigInteger().ToString() + " " + key.Q.Y.ToBigInteger().ToString();
        }

    }
}
