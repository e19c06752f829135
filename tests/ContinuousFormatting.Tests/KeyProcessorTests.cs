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

			RegistrationKey.Verify(RegistrationKey.Generate(privateKey), publicKey);
		}
	}
}
