/*
 * Lists symmetric cipher choices for licensing: DES, RC2, Rijndael, TripleDES and RC4.
 */
namespace LorsaRix.Licensing
{
    internal enum EncryptionProvider
    {
        DES,
        RC2,
        Rijndael,
        TripleDES,
        RC4
    }
}
