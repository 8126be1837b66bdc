using System;
using System.Reflection;
using System.IO;

namespace Guncelleme
{
    class VersiyonKontrol
    {
        public static string VersiyonKontrolEt(String ProgramYoluAdı)
        {
            try
            {
                // KURULU DIŞI (AĞDAKİ) TÜM ÇALIŞANKODLARIN DLL VE EXE LERİNİN VERSİYON NUMARASINI ÖĞRENME KODU

                // burada sistem belirtilen EXE yada DLL dosyasının ötünü dosya dizininden sonuna kadar okuyor.
                //ayrıca dosya kilitlemesi de yapmıyor (Kullanıyor halde olsa bile)

                Assembly neAssembly = Assembly.Load(File.ReadAllBytes(@ProgramYoluAdı));

                Version objde = neAssembly.GetName().Version;
                return objde.ToString();
            }
            catch
            {
                return null;
            }
        }
    }
}
