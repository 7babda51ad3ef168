// Zamiennik biblioteki COM ADO (ADODB): tylko typy, składowe i wartości wyliczeń, których używa kod,
// przekazujące zapytania do bazy SQLite przez Mono.Data.Sqlite. '?' pozostaje parametrem pozycyjnym,
// a Recordset czyta wszystkie wiersze przy Open (kursor po stronie klienta, żaden czytnik nie zostaje otwarty).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Mono.Data.Sqlite;

// Stand-in programu ERP otwiera bazę firmy i podaje to samo połączenie kodowi jako Baza.Polaczenie.
[assembly: InternalsVisibleTo("InsERT")]

namespace ADODB
{
    public enum CursorLocationEnum { adUseClient = 3 }
    public enum CursorTypeEnum { adOpenUnspecified = -1, adOpenForwardOnly = 0, adOpenStatic = 3 }
    public enum LockTypeEnum { adLockUnspecified = -1, adLockReadOnly = 1 }
    public enum CommandTypeEnum { adCmdText = 1 }
    public enum DataTypeEnum { adInteger = 3, adDBTimeStamp = 135, adVarChar = 200, adVarWChar = 202 }
    public enum ParameterDirectionEnum { adParamInput = 1 }
    public enum ExecuteOptionEnum { adExecuteNoRecords = 128 }
    public enum ObjectStateEnum { adStateOpen = 1 }

    /// <summary>
    /// Połączenie z bazą; otwiera je program ERP (stand-in InsERT), kod dostaje je gotowe.
    /// </summary>
    public class Connection
    {
        internal SqliteConnection Sqlite;

        /// <summary>
        /// A Connection built with this constructor has no SQLite connection behind it, and this
        /// stub has no Open method, so any command on it throws; an ADO Connection is opened by
        /// calling its Open method.
        /// </summary>
        public Connection() { }

        internal Connection(SqliteConnection polaczenie)
        {
            Sqlite = polaczenie;
        }

        internal SqliteCommand Polecenie(string sql, IEnumerable<object> wartosci)
        {
            if (Sqlite == null)
                throw new InvalidOperationException("Połączenie z bazą danych nie jest otwarte.");
            SqliteCommand cmd = Sqlite.CreateCommand();
            cmd.CommandText = sql;
            // Parametry bez nazwy wiążą się z kolejnymi '?' w poleceniu.
            foreach (object w in wartosci)
                cmd.Parameters.Add(new SqliteParameter { Value = w ?? DBNull.Value });
            return cmd;
        }
    }

    public class Recordset
    {
        List<object[]> wiersze = new List<object[]>();
        Dictionary<string, int> kolumny = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        int pozycja;

        public CursorLocationEnum CursorLocation { get; set; }

        public int State { get; private set; }

        /// <summary>
        /// A recordset that was never opened, or was closed, reports EOF as true here, while ADO
        /// raises an error when EOF is read on a closed recordset.
        /// </summary>
        public bool EOF { get { return pozycja >= wiersze.Count; } }

        public Fields Fields { get { return new Fields(this); } }

        /// <summary>
        /// Source to tekst SQL albo Command (wtedy połączenie pochodzi z polecenia).
        /// </summary>
        public void Open(object Source, object ActiveConnection = null, CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            // CursorLocation, CursorType, LockType and Options are ignored, and every row is read
            // into memory at once; ADO opens the kind of cursor these ask for. ActiveConnection
            // must be a Connection object here, while ADO also accepts a connection string.
            SqliteCommand cmd;
            if (Source is Command polecenie)
                cmd = polecenie.Utworz();
            else if (ActiveConnection is Connection conn)
                cmd = conn.Polecenie(Convert.ToString(Source), new object[0]);
            else
                throw new ArgumentException("Brak połączenia dla zestawu rekordów.");

            wiersze.Clear();
            kolumny.Clear();
            using (cmd)
            using (SqliteDataReader czytnik = cmd.ExecuteReader())
            {
                string[] typy = new string[czytnik.FieldCount];
                for (int i = 0; i < czytnik.FieldCount; i++)
                {
                    if (!kolumny.ContainsKey(czytnik.GetName(i)))
                        kolumny[czytnik.GetName(i)] = i;
                    typy[i] = czytnik.GetDataTypeName(i) ?? "";
                }
                while (czytnik.Read())
                {
                    object[] wiersz = new object[czytnik.FieldCount];
                    for (int i = 0; i < wiersz.Length; i++)
                        wiersz[i] = Wartosc(czytnik, i, typy[i]);
                    wiersze.Add(wiersz);
                }
            }
            pozycja = 0;
            State = (int)ObjectStateEnum.adStateOpen;
        }

        public void MoveNext()
        {
            if (EOF)
                throw new InvalidOperationException("Bieżący rekord nie istnieje (EOF).");
            pozycja++;
        }

        public void Close()
        {
            if (State != (int)ObjectStateEnum.adStateOpen)
                throw new InvalidOperationException("Zestaw rekordów jest zamknięty.");
            wiersze.Clear();
            State = 0;
        }

        internal object Pole(object indeks)
        {
            int i;
            if (indeks is string nazwa)
            {
                if (!kolumny.TryGetValue(nazwa, out i))
                    throw new IndexOutOfRangeException("Nie znaleziono kolumny " + nazwa + " w zestawie rekordów.");
            }
            else
                i = Convert.ToInt32(indeks);
            if (EOF)
                throw new InvalidOperationException("Bieżący rekord nie istnieje (EOF).");
            return wiersze[pozycja][i];
        }

        /// <summary>
        /// Typ wartości wg zadeklarowanego typu kolumny, tak jak zwraca go SQL Server przez ADO:
        /// int, bit, decimal/money, datetime, tekst; NULL jako DBNull.Value.
        /// </summary>
        static object Wartosc(SqliteDataReader czytnik, int i, string typ)
        {
            if (czytnik.IsDBNull(i))
                return DBNull.Value;
            object w;
            try { w = czytnik.GetValue(i); }
            catch (FormatException) { w = czytnik.GetString(i); }
            typ = typ.ToUpperInvariant();
            if (typ.Contains("INT"))
                return Convert.ToInt32(w, CultureInfo.InvariantCulture);
            if (typ.Contains("BIT") || typ.Contains("BOOL"))
                return Convert.ToBoolean(w, CultureInfo.InvariantCulture);
            if (typ.Contains("DEC") || typ.Contains("NUM") || typ.Contains("MONEY") || typ.Contains("REAL") || typ.Contains("DOUB") || typ.Contains("FLOA"))
                return Convert.ToDecimal(w, CultureInfo.InvariantCulture);
            if (typ.Contains("DATE") || typ.Contains("TIME"))
            {
                DateTime data;
                if (w is DateTime)
                    return w;
                if (DateTime.TryParse(Convert.ToString(w, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                    return data;
                return w;
            }
            if (typ.Contains("CHAR") || typ.Contains("TEXT") || typ.Contains("CLOB"))
                return Convert.ToString(w, CultureInfo.InvariantCulture);
            // Wyrażenie bez zadeklarowanego typu: liczba całkowita jako int, zmiennoprzecinkowa jako decimal.
            if (w is long l && l >= int.MinValue && l <= int.MaxValue)
                return (int)l;
            if (w is double d)
                return (decimal)d;
            return w;
        }
    }

    public class RecordsetClass : Recordset { }

    public class Fields
    {
        readonly Recordset zestaw;

        internal Fields(Recordset zestaw)
        {
            this.zestaw = zestaw;
        }

        /// <summary>
        /// Each access copies the current row's value into a new Field, so a Field kept across
        /// MoveNext still holds the old value; an ADO Field reads the recordset's current record.
        /// </summary>
        public Field this[object Index] { get { return new Field(zestaw.Pole(Index)); } }
    }

    public class Field
    {
        internal Field(object wartosc)
        {
            Value = wartosc;
        }

        public object Value { get; }
    }

    public class Command
    {
        public Connection ActiveConnection { get; set; }

        public string CommandText { get; set; }

        public CommandTypeEnum CommandType { get; set; } = CommandTypeEnum.adCmdText;

        public Parameters Parameters { get; } = new Parameters();

        public void let_ActiveConnection(object polaczenie)
        {
            ActiveConnection = (Connection)polaczenie;
        }

        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            // Nazwa, typ, kierunek i rozmiar nie wpływają na SQLite: wartość wiąże się z kolejnym '?'.
            return new Parameter { Value = Value };
        }

        /// <summary>
        /// Z adExecuteNoRecords zwraca null; w przeciwnym razie otwarty zestaw rekordów wyniku.
        /// </summary>
        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options = -1)
        {
            // The Parameters argument is neither read nor set, and only values appended to the
            // Parameters collection are bound; ADO also takes an array of parameter values through
            // this argument.
            if (Options != -1 && (Options & (int)ExecuteOptionEnum.adExecuteNoRecords) != 0)
            {
                using (SqliteCommand cmd = Utworz())
                    RecordsAffected = cmd.ExecuteNonQuery();
                return null;
            }
            Recordset rs = new Recordset();
            rs.Open(this);
            RecordsAffected = -1;
            return rs;
        }

        internal SqliteCommand Utworz()
        {
            if (ActiveConnection == null)
                throw new InvalidOperationException("Polecenie nie ma ustawionego połączenia (ActiveConnection).");
            List<object> wartosci = new List<object>();
            foreach (Parameter p in Parameters.Lista)
                wartosci.Add(p.Value);
            return ActiveConnection.Polecenie(CommandText, wartosci);
        }
    }

    public class CommandClass : Command { }

    public class Parameters
    {
        internal List<Parameter> Lista = new List<Parameter>();

        public void Append(object Object)
        {
            Lista.Add((Parameter)Object);
        }
    }

    public class Parameter
    {
        internal object Value;
    }
}
