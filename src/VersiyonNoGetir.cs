/*
 * Builds a query that selects one named column from the ayarlar table, after checking that the
 * name is a single word.
 */
using System.Text.RegularExpressions;

namespace Guncelleme
{
    class VersiyonNoGetir
    {
        public static string Versiyon(string program)
        {
            // \w+ admits only letters, digits and underscores, so "a,b" or "x from y" returns null
            // before any query is built.
            if (program == null || !Regex.IsMatch(program, "^\\w+$"))
                return null;
            return Sifre.SorguGonderDestek88("select " + program + " from ayarlar");
        }
    }
}
