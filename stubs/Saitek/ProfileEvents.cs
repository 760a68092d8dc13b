// Stand-in for the profile editor's shared events: language, device and profile changes.
using System;
using Saitek.CustomArgs;

namespace Saitek
{
    public class ProfileEvents
    {
        public static readonly ProfileEvents EventsInstance = new ProfileEvents();

        public readonly EditorEvents Events = new EditorEvents();
    }

    // --------------------------------

    public class EditorEvents
    {
        public readonly ProfileEvent<NoArgs> LanguageChanged = new ProfileEvent<NoArgs>();
        public readonly ProfileEvent<DeviceChangedArgs> DeviceChanged = new ProfileEvent<DeviceChangedArgs>();
        public readonly ProfileEvent<NewProfileDataArgs> NewProfileData = new ProfileEvent<NewProfileDataArgs>();
    }

    // --------------------------------

    public class ProfileEvent<T>
    {
        Action<T> m_handlers;

        public void Register(Action<T> handler)
        {
            m_handlers += handler;
        }

        public void Unregister(Action<T> handler)
        {
            m_handlers -= handler;
        }

        public void Raise(T args)
        {
            Action<T> handlers = m_handlers;
            if (handlers != null)
            {
                handlers(args);
            }
        }
    }
}
