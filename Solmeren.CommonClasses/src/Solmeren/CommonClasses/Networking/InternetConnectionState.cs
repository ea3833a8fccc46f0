using System;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Connection flags filled in by WININET's InternetGetConnectedState.
    /// </summary>
    [Flags]
    public enum InternetConnectionState : int
    {
        NONE = 0
    }
}
