/*
 * Exception for an FTP connection that returned no files; the parameterless constructor supplies a
 * fixed message.
 */
using System;

namespace zensatia.MojeWyjatki
{
    public class ExceptionFTPBrakPlikow : Exception
    {
        public ExceptionFTPBrakPlikow() : base("Połączono poprawnie, ale serwer nie zwrócił żadnego pliku. Należy wgrać pliki do wskazanego katalogu serwera FTP.") { }
        public ExceptionFTPBrakPlikow(string message) : base(message) { }
    }
}
