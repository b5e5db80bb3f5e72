/// <summary>Type of encryption that the client uses.</summary>
public enum EncryptionMode
{
    /// <summary>
    /// Values are fixed at 0 and 10 with nothing between them; a cast from any other number gives
    /// an unnamed value.
    /// </summary>
    PayloadEncryption = 0,

    DatagramEncryption = 10
}

/// <summary>
/// Definition of byte-codes for sending "secret" during Photon's connection establishment.
/// </summary>
public static class EncryptionDataParameters
{
    /// <summary>Key for encryption mode which the client wants to use for a secure connection.</summary>
    public const byte Mode = 0;

    /// <summary>1st part of the secret.</summary>
    public const byte Secret1 = 1;

    /// <summary>2nd part of the secret.</summary>
    public const byte Secret2 = 2;
}
