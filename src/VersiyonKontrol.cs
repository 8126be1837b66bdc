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

                // burada sistem belirtilen EXE yada DLL dosyasının yalnızca adını ve versiyonunu okuyor, dosyayı yüklemiyor.
                //ayrıca dosya kilitlemesi de yapmıyor (Kullanıyor halde olsa bile)

                AssemblyName neAssembly = AssemblyName.GetAssemblyName(@ProgramYoluAdı);

                Version objde = neAssembly.Version;
                return objde.ToString();
            }
            catch
            {
                return null;
            }
        }
    }
}
