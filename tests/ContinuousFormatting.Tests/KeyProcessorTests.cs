/*
 * Checks that a key pair written out as text and read back issues a registration key that Verify
 * accepts. Verify signals failure by throwing, and it rejects malformed or foreign keys with
 * distinct errors.
 */
using System;
using System.Text;
using KeyProcessor;
using Xunit;

namespace FenreRix.ContinuousFormatting.Tests
{
	public class KeyProcessorTests
	{
		[Fact]
		public void KeysWrittenAsTextIssueAKeyThatVerifies()
		{
			KeyPair pair = KeyPairGenerator.Generate();
			var privateKey = new PrivateKey(pair.privateKey.ToString());
			var publicKey = new PublicKey(pair.publicKey.ToString());

			// Verify returns nothing, so the test passes as long as it does not throw.
			RegistrationKey.Verify(RegistrationKey.Generate(privateKey), publicKey);
		}

		[Fact]
		public void VerifyRefusesMalformedAndForeignKeys()
		{
			PublicKey publicKey = KeyPairGenerator.Generate().publicKey;
			string foreignKey = RegistrationKey.Generate(KeyPairGenerator.Generate().privateKey);

			// The three messages tell apart a key too short to hold a signature, a key of unknown
			// format and a key signed by another pair. Text that is not Base64 fails earlier, with
			// FormatException.
			Assert.Equal("The key is too short.", Assert.Throws<ApplicationException>(
				() => RegistrationKey.Verify(Base64("CF1"), publicKey)).Message);
			Assert.Equal("Unrecognized key format.", Assert.Throws<ApplicationException>(
				() => RegistrationKey.Verify(Base64("CF2 signature"), publicKey)).Message);
			Assert.Equal("Invalid key.", Assert.Throws<ApplicationException>(
				() => RegistrationKey.Verify(foreignKey, publicKey)).Message);
			Assert.Throws<FormatException>(() => RegistrationKey.Verify("not base64!", publicKey));
		}

		private static string Base64(string text)
		{
			return Convert.ToBase64String(Encoding.ASCII.GetBytes(text));
		}
	}
}
