// Stand-in for the profile editor's event arguments: the three that RATTE's handlers take.
namespace Saitek.CustomArgs
{
    public class NoArgs
    {
    }

    public class DeviceChangedArgs
    {
    }

    public class NewProfileDataArgs
    {
    }
}
