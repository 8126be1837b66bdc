using System.Diagnostics;

namespace Guncelleme
{
    class ProgramKapat
    {
        /// <summary>
        /// Closes every running process of the given name and waits for each to exit. True when at
        /// least one was closed; false when none was running or closing failed.
        /// </summary>
        public static bool kapat(string program)
        {
            try
            {
                Process[] islemler = Process.GetProcessesByName(program);
                foreach (Process islem in islemler)
                {
                    islem.Kill();
                    islem.WaitForExit();
                }
                return islemler.Length > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
