using System;
using KeyProcessor;

// With no arguments: generate a key pair, issue a registration key and verify it.
// With a public key's text and a registration key: verify that key.
if (args.Length == 2)
{
    try
    {
        RegistrationKey.Verify(args[1], new PublicKey(args[0]));
        Console.WriteLine("valid");
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
    return;
}

KeyPair pair = KeyPairGenerator.Generate();
string publicText = pair.publicKey.ToString();
string privateText = pair.privateKey.ToString();
Console.WriteLine("public key:  " + publicText);
Console.WriteLine("private key: " + privateText);

string key = RegistrationKey.Generate(new PrivateKey(privateText));
RegistrationKey.Verify(key, new PublicKey(publicText));
Console.WriteLine("registration key: " + key);
Console.WriteLine("valid");
