/*
 * Checks that Registration.Verify refuses a key signed with a freshly generated pair. It also
 * checks that Protect hides the name and key in stored form while Unprotect gets both back
 * unchanged.
 */
using System;
using KeyProcessor;
using Xunit;

namespace FenreRix.ContinuousFormatting.Tests
{
	public class RegistrationTests
	{
		[Fact]
		public void VerifyRefusesAKeyIssuedWithAnotherPair()
		{
			string key = RegistrationKey.Generate(KeyPairGenerator.Generate().privateKey);

			Assert.Equal("Invalid key.", Assert.Throws<ApplicationException>(() => Registration.Verify(key)).Message);
		}

		[Fact]
		public void ProtectedInformationUnprotectsToTheSameNameAndKey()
		{
			ProtectedRegistrationInformation stored = Registration.Protect(new RegInfo("Jane Doe", "Q0YxABC"));

			Assert.NotEqual("Jane Doe", stored.name);
			Assert.DoesNotContain("Q0YxABC", stored.key);
			RegInfo info = Registration.Unprotect(stored);
			Assert.Equal("Jane Doe", info.name);
			Assert.Equal("Q0YxABC", info.key);
		}
	}
}
