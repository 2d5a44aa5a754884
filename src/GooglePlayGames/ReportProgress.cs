/*
 * A delegate that reports a progress value for an id and returns a bool through a callback.
 */
namespace GooglePlayGames
{
    using System;

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
