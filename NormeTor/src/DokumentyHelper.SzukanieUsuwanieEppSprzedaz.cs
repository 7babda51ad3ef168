/*
 * Looks up existing documents in the document table, deletes a warehouse's PW documents, imports
 * EPP files through the importer, and builds and saves a sales document from a PreDokument. Both
 * lookups build a parameterized ADODB command with UtworzPolecenie on SubConn and return the first
 * matching row as a DbRetUni, or null. UtworzDokSprzedazowy runs its preparation steps in a fixed
 * order, then calls ZnajdzWgNrOryg to reject an external number that already exists before saving.
 * Lookup errors are swallowed and look the same as no match, while creation errors are rethrown
 * with any shortages appended.
 */
using zenrilor.PreEncjeERP;
using GusGetterClient;
using InsERT;
using Microsoft.Win32;
using System;
using System.Data.OleDb;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Matches a document of the given type and warehouse whose original number is either
        /// exactly numer_oryginalny or that number followed by a parenthesised suffix.
        /// </summary>
        public DbRetUni ZnajdzWgNrOryg(string numer_oryginalny, TypyDokumentow_HandloMag typ, int idMag = 1, int idKh = 0)
        {
            int dok_id = -1;
            string dok_numer = "";
            try
            {
                // Wraps LIKE wildcards in brackets so they match literally, then appends "(%)" as
                // a literal parenthesised tail. For example, "A_1" becomes "A[_]1(%)", which
                // matches "A_1(2)". "[" is replaced first so the brackets added for % and _ are
                // not escaped again.
                string wzorzec = numer_oryginalny.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]") + "(%)";
                ADODB.Recordset tmpRs = new ADODB.RecordsetClass();
                string sql = "SELECT dok_Id, dok_NrPelny FROM dok__Dokument WHERE (dok_NrPelnyOryg = ? or dok_NrPelnyOryg like ?)";
                // The type, warehouse and contractor are integers concatenated into the SQL; only
                // the two text values go through ? parameters, in the same order as the arguments.
                sql += " and dok_Typ = " + typ.Typ_GT.ToString();
                sql += " and dok_MagId = " + idMag.ToString();
                // An idKh of 0 or less drops the contractor filter, so any contractor matches.
                if (idKh > 0) sql += " and dok_OdbiorcaId = " + idKh.ToString();
                ADODB.Command cmd = UtworzPolecenie(sql, numer_oryginalny, wzorzec);
                tmpRs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                tmpRs.Open(cmd, Type.Missing, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly);
                // The break makes this loop read at most one row; with no ORDER BY, the row taken
                // among several matches is whichever the provider returns first.
                while (!tmpRs.EOF)
                {
                    dok_id = (int)tmpRs.Fields["dok_Id"].Value;
                    dok_numer = tmpRs.Fields["dok_NrPelny"].Value.ToString();
                    break;
                }
                tmpRs.Close();
            }
            catch (Exception)
            {
            }
            // Null means no row was read, including when the query threw.
            if (dok_id == -1 && dok_numer == "") return null;
            return new DbRetUni(dok_id, dok_numer);
        }

        /// <summary>
        /// Finds an FS document with exactly this full number, issued on dataWyst's day, in the
        /// given warehouse and for the given contractor.
        /// </summary>
        public DbRetUni ZnajdzDuplikatFs(string numer, DateTime dataWyst, int idMag, int idKh)
        {
            int dok_id = -1;
            string dok_numer = "";
            try
            {
                ADODB.Recordset tmpRs = new ADODB.RecordsetClass();
                string sql = "SELECT dok_Id, dok_NrPelny FROM dok__Dokument WHERE (dok_NrPelny = ?)";
                // Both bounds use the same yyyy-MM-dd text taken from dataWyst, so the time part
                // of the argument is ignored.
                sql += " and dok_DataWyst >= '" + dataWyst.ToString("yyyy-MM-dd") + "' and dok_DataWyst <= '" + dataWyst.ToString("yyyy-MM-dd") + "'";
                sql += " and dok_Typ = " + TypyDokumentow_HandloMag.FS.Typ_GT.ToString();
                sql += " and dok_MagId = " + idMag.ToString();
                // Unlike ZnajdzWgNrOryg, the contractor filter is always applied, even for 0.
                sql += " and dok_OdbiorcaId = " + idKh.ToString();
                ADODB.Command cmd = UtworzPolecenie(sql, numer);
                tmpRs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                tmpRs.Open(cmd, Type.Missing, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly);
                while (!tmpRs.EOF)
                {
                    dok_id = (int)tmpRs.Fields["dok_Id"].Value;
                    dok_numer = tmpRs.Fields["dok_NrPelny"].Value.ToString();
                    break;
                }
                tmpRs.Close();
            }
            catch (Exception)
            {
            }
            if (dok_id == -1 && dok_numer == "") return null;
            return new DbRetUni(dok_id, dok_numer);
        }

        /// <summary>
        /// Builds a text command on SubConn and appends one input parameter per value, in order, to
        /// match the positional ? markers. Values must be non-null because their Length is read.
        /// </summary>
        private ADODB.Command UtworzPolecenie(string sql, params string[] parametry)
        {
            ADODB.Command cmd = new ADODB.CommandClass();
            cmd.let_ActiveConnection(SubConn);
            cmd.CommandText = sql;
            cmd.CommandType = ADODB.CommandTypeEnum.adCmdText;
            // Math.Max keeps the declared size at least 1, so an empty string still gets a
            // positive parameter size.
            foreach (string wartosc in parametry)
                cmd.Parameters.Append(cmd.CreateParameter(string.Empty, ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, wartosc.Length), wartosc));
            return cmd;
        }


        /// <summary>
        /// Deletes every PW document in the warehouse one at a time. A failure on one document is
        /// logged and the loop continues with the next.
        /// </summary>
        public void UsunPW(int idMag)
        {
            ADODB.Recordset RS = new ADODB.RecordsetClass();
            string sql = "SELECT dok_Id, dok_NrPelny FROM dok__Dokument WHERE (";
            sql += "  dok_Typ = " + TypyDokumentow_HandloMag.PW.Typ_GT.ToString();
            sql += " and dok_MagId = " + idMag.ToString();
            sql += ")";
            RS.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            RS.Open(sql, SubConn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly);
            SuDokument sd = null;
            while (!RS.EOF)
            {
                int dok_id = (int)RS.Fields["dok_Id"].Value;
                string dok_NrPelny = RS.Fields["dok_NrPelny"].Value.ToString();
                try
                {
                    sd = DokManager.Wczytaj(dok_id);
                    sd.Usun(false);
                    try
                    {
                        // Closing has its own try so a close error after a successful delete is
                        // not reported as a failed deletion.
                        sd.Zamknij();
                    }
                    catch (Exception) { }
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Usunięto PW: " + dok_NrPelny, ERodzajInfo.Informacja));
                }
                catch (Exception ex)
                {
                    try { sd?.Zamknij(); } catch (Exception) { }
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas usuwania PW (\"" + dok_NrPelny + "\")" + ex.Message, ERodzajInfo.Zle));
                }

                // MoveNext sits outside the try so the loop advances even after a failed deletion.
                RS.MoveNext();
            }
            RS.Close();
        }


        /// <summary>
        /// Imports documents from an EPP file and saves them as the type mapped from typDok.
        /// Returns the file name on success and otherwise throws with the importer's errors.
        /// </summary>
        public string DodajEpp(string sciezka, ETypDokumentu_HandloMag typDok)
        {
            Importer Imp = null;
            try
            {
                Imp = Sub.Importer;
                // The warehouse is set from settings before the file is loaded and saved.
                Sub.MagazynId = NormeTor.Ustawienia.MagazynId;
                if (!Imp.WczytajPlik(sciezka, WczytajEnum.gtaWczytajDokumenty))
                    throw new Exception("Błąd podczas wczytywania pliku EPP." + PobierzBledyImporteraEpp(Imp.BledyWykonania));
                if (Imp.ZapiszObiekt(-1, PobierzTypDok(typDok)))
                {
                    return Path.GetFileName(sciezka);
                }
                else
                {
                    throw new Exception("Nie udało się zapisać danych z pliku epp");
                }
            }
            catch (Exception ex)
            {
                // Appends the importer's error list to the message. When the load itself failed,
                // that list is already in ex.Message and appears twice. The inner try covers Imp
                // being null.
                string tmpMsg = ex.Message;
                try
                {
                    tmpMsg += "; " + PobierzBledyImporteraEpp(Imp.BledyWykonania);
                }
                catch { }
                throw new Exception(tmpMsg);
            }
            finally
            {
                // Runs on success and on failure, so the importer is closed even after the return.
                try
                {
                    Imp.Zamknij();
                }
                catch { }
                Imp = null;
            }
        }
        /// <summary>
        /// Builds a sales document in a fixed order: header, positions, transport, value, payment
        /// form and status, then the duplicate check and number, then save. Returns the saved full
        /// number. Any failure closes the document unsaved and throws a translated message.
        /// </summary>
        private string UtworzDokSprzedazowy(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                SuDokument sd = null;
                try
                {
                    sd = PrzygotujDokument(preDokument);
                    DodajPozycje(sd, preDokument);
                    DodajUslugeTransportu(sd, preDokument);
                    UstawWartoscDokumentu(sd, preDokument);
                    try
                    {
                        // A payment form error is only logged as information; the document is
                        // still saved without it.
                        DodajFormePlatnosci(sd, preDokument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Informacja));
                    }
                    UstawStatus(sd, preDokument);
                    // The duplicate check runs after the header is prepared, so sd.KontrahentId is
                    // available, and only for a non-empty external number of a known type.
                    if (preDokument.NumerZewnetrzny != "")
                    {
                        TypyDokumentow_HandloMag tdh = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();
                        if (tdh != null)
                        {
                            DbRetUni duplikat = null;
                            // For these types the duplicate check covers the whole warehouse; for
                            // other types it is limited to the document's contractor, if it
                            // has one.
                            if (tdh.Typ == ETypDokumentu_HandloMag.EPP || tdh.Typ == ETypDokumentu_HandloMag.EZam || tdh.Typ == ETypDokumentu_HandloMag.EWZ || tdh.Typ == ETypDokumentu_HandloMag.EKorektaSp)
                                duplikat = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, tdh, Sub.MagazynId);
                            else duplikat = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, tdh, Sub.MagazynId, DBNull.Value.Equals(sd.KontrahentId) ? 0 : (int)sd.KontrahentId);
                            // Throwing here goes to the catch, which closes the document without
                            // saving it.
                            if (duplikat != null)
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + duplikat.Numer);
                        }
                    }
                    // If Subiekt rejects the requested number, that is only logged and the save
                    // continues with the number Subiekt assigns.
                    if (preDokument.Numer != null && preDokument.Numer > 0)
                    {
                        try
                        {
                            sd.Numer = preDokument.Numer;
                        }
                        catch (Exception)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Subiekt nie przyjął numeru dokumentu: " + preDokument.Numer + ". Być może numer jest już zajęty przez inny dokument.", ERodzajInfo.Informacja));
                        }
                    }
                    // When reservations are not counted in stock levels, shortage checks skip them
                    // as well.
                    if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                        sd.PozycjeBrakujace.PomijanieRezerwacji = true;
                    sd.Zapisz();
                    // The full number is read before Zamknij.
                    string retVal = sd.NumerPelny;
                    sd.Zamknij();
                    return retVal;
                }
                catch (Exception ex)
                {
                    // Collects shortages into one line such as "[T1] -brakuje 2 szt | [T2]
                    // -brakuje 1 szt" and trims the trailing separator. Errors are ignored because
                    // sd may be null or have no shortages.
                    string brakiMsg = "";
                    try
                    {
                        foreach (SuBrak brak in sd.PozycjeBrakujace)
                        {
                            brakiMsg += "[" + brak.TowarSymbol + "] " + "-brakuje " + brak.Brak.ToString() + " " + brak.Jm.ToString() + " | ";
                        }
                        if (brakiMsg.EndsWith(" | "))
                            brakiMsg = brakiMsg.Substring(0, brakiMsg.Length - 3);
                    }
                    catch (Exception) { }
                    try
                    {
                        sd.Zamknij();
                    }
                    catch { }
                    // Translates the exception message through HResultTlumacz before shortages are
                    // appended.
                    string tmpMsg = NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);
                    if (!string.IsNullOrWhiteSpace(brakiMsg))
                    {
                        tmpMsg += ". BRAKI: " + brakiMsg;
                    }
                    // Only the message text of the original exception is carried into the new
                    // exception.
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu sprzedaży: " + tmpMsg);
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }
    }
}
