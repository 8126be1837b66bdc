using System.Diagnostics;
using System.Threading;

namespace Guncelleme
{
    class Kontrol
    {
        /// <summary>
        /// True when a process of the given name runs. A program started just before may not carry
        /// its name yet, so it looks after a second.
        /// </summary>
        public static bool İşlemKontrol(string program)
        {
            try
            {
                Thread.Sleep(1000);
                return Process.GetProcessesByName(program).Length > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
