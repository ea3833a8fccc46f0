/*
 * Disposable progress source. BeginProgress passes two strings, while EndProgress spells out
 * System.EventArgs because the alias above shadows that name.
 */
using System;
using EventArgs = Solmeren.CommonClasses.EventArgs<string, string>;

namespace VELVENEX.Editor.Common.Forms
{
    public interface IProgressTrack : IDisposable
    {
        event EventHandler<EventArgs> BeginProgress;
        event EventHandler<System.EventArgs> EndProgress;
    }
}
