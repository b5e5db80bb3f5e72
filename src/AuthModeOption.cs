/// <summary>An enum, where you find all the options for setting up the AuthMode.</summary>
public enum AuthModeOption
{
    /// <summary>
    /// Explicit numbers keep each option's value fixed if members are reordered.
    /// </summary>
    Auth = 0,
    AuthOnce = 1,
    AuthOnceWss = 2
}
