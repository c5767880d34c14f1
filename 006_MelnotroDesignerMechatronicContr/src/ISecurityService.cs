using System.Security;

namespace Melnotro.Designer.Mechatronic.Contracts;

/// <summary>
/// Provides support for encryption related tasks.
/// </summary>
public interface ISecurityService
{
    /// <summary>
    /// Encrypts a given String and returns it in encrypted Version.
    /// Application specific.
    /// </summary>
    /// <param name="input">The String to be encrypted</param>
    /// <returns>The encrypted input text</returns>
    string EncryptString(SecureString input);

    /// <summary>
    /// Decrypts a given String and returns it in decrypted Version.
    /// Application specific.
    /// </summary>
    /// <param name="encryptedData">The String to be decrypted</param>
    /// <returns>The decrypted input text</returns>
    SecureString DecryptString(string encryptedData);

    /// <summary>
    /// Converts a given String into a SecureString and returns it.
    /// </summary>
    /// <param name="input">The String to be converted, unsecure plain text</param>
    /// <returns>SecureString version of the input</returns>
    SecureString ToSecureString(string input);

    /// <summary>
    /// Converts a given SecureString into a plain text String and returns it.
    /// </summary>
    /// <param name="input">The SecureString to be converted</param>
    /// <returns>Plaintext version of the input</returns>
    string ToInsecureString(SecureString input);
}
