// Stand-in for the profile editor's threading helper: runs work on the UI thread it was made on.
using System.Windows.Threading;

namespace Saitek.Helpers
{
    public class Threading
    {
        public delegate void ThreadSafeDelegateNoArgs();

        Dispatcher m_dispatcher = Dispatcher.CurrentDispatcher;

        public void MakeThreadSafe(ThreadSafeDelegateNoArgs function)
        {
            if (m_dispatcher.CheckAccess())
            {
                function();
            }
            else
            {
                m_dispatcher.Invoke(function);
            }
        }
    }
}
