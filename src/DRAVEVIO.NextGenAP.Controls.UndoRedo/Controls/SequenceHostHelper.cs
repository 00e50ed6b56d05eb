/*
 * Keeps one process-wide instance that holds the current host; SetHost replaces it, and GetHost
 * returns null until a host is set.
 */
using Dravevio.NextGenAP.Core.BaseClasses;

namespace Dravevio.NextGenAP.Controls
{
    public class SequenceHostHelper
    {
        private static readonly SequenceHostHelper Instance = new SequenceHostHelper();
        private BaseHost _host;

        public static SequenceHostHelper Resolve()
        {
            return Instance;
        }

        public BaseHost GetHost()
        {
            return _host;
        }

        public void SetHost(BaseHost host)
        {
            _host = host;
        }
    }
}
