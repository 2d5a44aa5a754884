#if UNITY_ANDROID  || UNITY_IOS || (UNITY_WP8 && !UNITY_EDITOR)

namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    // Visibility of the event
    public enum EventVisibility
    {
        // Not visible to the user.
        Hidden = 1,
        // Visible to the user.
        Revealed = 2
    }

    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
#endif
