using System;
using System.Reflection;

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

                return AssemblyName.GetAssemblyName(ProgramYoluAdı).Version.ToString();
            }
            catch
            {
                return null;
            }
        }
    }
}
