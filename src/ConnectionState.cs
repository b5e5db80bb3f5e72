/// <summary>
/// Connection lifecycle states plus an application-initialization state, implicitly numbered from
/// zero.
/// </summary>
public enum ConnectionState
{
    Disconnected,

    Connecting,

    Connected,

    Disconnecting,

    InitializingApplication
}
