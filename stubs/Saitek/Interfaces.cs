// Stand-in for the profile editor's plug-in interfaces, as RATTE.Controller implements them.
using System.Collections.ObjectModel;

namespace Saitek.Interfaces
{
    public interface IProfileView
    {
    }

    public interface IApplicationView
    {
    }

    public interface IProfileDevice
    {
        ReadOnlyCollection<IProfileView> Views();
        ReadOnlyCollection<IProfileView> Views(string skinId);
        IApplicationView ApplicationView(string skinId);
    }

    public interface IControllerDllContainsSeed
    {
        void InstallSeed();
    }
}
