/*
 * Helper methods that turn EDI XML document objects into short display strings and map internal
 * document-type enums to EDI document types. The text helpers share one pattern: try fields in a
 * fixed order, treat null or whitespace-only as missing, trim the first usable value, and fall
 * back to the literal "b/d" when nothing is left. The class holds no fields, so calls can be made
 * in any order.
 */
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using NormeTor;

namespace zensatia.Klasy
{
    public class erpLinkerEdiXmlHelper
    {
        /// <summary>
        /// Falls back SKU, then EAN, then Name; for example SKU "  " and EAN " 590123 " give
        /// "590123".
        /// </summary>
        public string Towar_PodajSymbol(DocumentItem item)
        {
            string symbol = null;

            if (item == null)
                return "b/d";
            if (!string.IsNullOrWhiteSpace(item.SKU))
                symbol = item.SKU;
            if (string.IsNullOrWhiteSpace(symbol))
                symbol = item.EAN;
            if (string.IsNullOrWhiteSpace(symbol))
                symbol = item.Name;
            if (string.IsNullOrWhiteSpace(symbol))
                return "b/d";
            return symbol.Trim();
        }

        /// <summary>
        /// Joins SKU and Name only when both are non-blank, otherwise falls back like
        /// Towar_PodajSymbol; trimming touches only the outer ends, so SKU "A1 " and Name "X" give
        /// "A1  X" with two spaces.
        /// </summary>
        public string Towar_PodajSymbolNazwa(DocumentItem item)
        {
            string symbol = null;

            if (item == null)
                return "b/d";

            if (!string.IsNullOrWhiteSpace(item.SKU) && !string.IsNullOrWhiteSpace(item.Name))
                symbol = item.SKU + " " + item.Name;
            if (string.IsNullOrWhiteSpace(symbol))
                symbol = item.SKU;
            if (string.IsNullOrWhiteSpace(symbol))
                symbol = item.EAN;
            if (string.IsNullOrWhiteSpace(symbol))
                symbol = item.Name;
            if (string.IsNullOrWhiteSpace(symbol))
                return "b/d";
            return symbol.Trim();
        }

        /// <summary>
        /// Falls back NumberFull, NumberExternal, then Number; a null Number yields null through
        /// the conditional access and ends in "b/d".
        /// </summary>
        public string PobierzNumerDokumentu(EDocument eDocument)
        {
            string number = null;

            if (eDocument == null)
                return "b/d";
            number = eDocument.NumberFull;
            if (string.IsNullOrWhiteSpace(number))
                number = eDocument.NumberExternal;
            if (string.IsNullOrWhiteSpace(number))
                number = eDocument.Number?.ToString();
            if (string.IsNullOrWhiteSpace(number))
                return "b/d";
            return number.Trim();
        }

        /// <summary>
        /// Also counts Description, which the symbol helpers ignore, so an item with only a
        /// Description passes here yet Towar_PodajSymbol still returns "b/d".
        /// </summary>
        public bool CzyItemMaPozycje(DocumentItem item)
        {
            if (item == null)
                return false;
            if (string.IsNullOrWhiteSpace(item.SKU) && string.IsNullOrWhiteSpace(item.Name) && string.IsNullOrWhiteSpace(item.EAN) && string.IsNullOrWhiteSpace(item.Description))
                return false;
            return true;
        }

        /// <summary>
        /// Several source types map to the same result, so the mapping cannot be reversed; any type
        /// not listed throws, so in the shown paths the nullable result is never null.
        /// </summary>
        public EDocumentType? KonwertujTyp(TypyDokumentow_HandloMag typSchematu)
        {
            if (typSchematu.Typ == ETypDokumentu_HandloMag.ZD_Zamowienie)
                return EDocumentType.Order;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.ZS_ZamowienieDostawcy)
                return EDocumentType.PurchaseOrder;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.WZ_WydanieZewnetrzne)
                return EDocumentType.Delivery;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.RW_RozchodWewnetrzny)
                return EDocumentType.Invoice;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.PA_UslugaFakturaVAT)
                return EDocumentType.Invoice;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.FVZ_FakturaVATZakupu)
                return EDocumentType.Invoice;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.PA_KorektaFakturyVZakupu)
                return EDocumentType.Correction;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.FVK_KorektaFakturyVATZakupu)
                return EDocumentType.Correction;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.PZ_PrzyjecieZewnetrzne)
                return EDocumentType.InShipping;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.PW_PrzyjecieWewnetrzne)
                return EDocumentType.ProductionReceipt;
            if (typSchematu.Typ == ETypDokumentu_HandloMag.FW_FakturaKrajowaKorekta)
                return EDocumentType.ProductionInvoice;

            throw new System.Exception("Typ dokumentu nie jest jeszcze obsługiwany przez format erpLinkerXML");
        }

    }
}
