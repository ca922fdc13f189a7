#pragma warning disable 1591

using System;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate for buffer encryption function
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
