/*
 * Pairs each supported ETypDokumentu_HandloMag value with a display label and an integer Typ_GT,
 * held in sixteen static instances. Static methods hand out these instances grouped by kind:
 * Wszystkie is Handlowe followed by Magazynowe, Wewnetrzne is the tail of Magazynowe, and
 * Sprzedazowe and Zakupowe are subsets of Handlowe. Each grouping builds a fresh list on every
 * call, so the list can be changed freely while its elements stay shared. CzyObslugujeAdresDostawy
 * works on the raw enum rather than on these instances, so it also answers for values that have no
 * instance here.
 */
using zenrilor.PreEncjeERP;
using System.Collections.Generic;

namespace NormeTor
{
    public sealed class TypyDokumentow_HandloMag
    {
        /// <summary>
        /// The third argument becomes Typ_GT and is not unique: PA and PAi both get 21, WZ and WZv
        /// 11, PZ and PZv 10, and FZ and RR 1. Mapping a Typ_GT back to an instance therefore
        /// cannot tell these pairs apart.
        /// </summary>
        public static readonly TypyDokumentow_HandloMag FS = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FS, "(FS) Faktura VAT Sprzedaży", 2);
        public static readonly TypyDokumentow_HandloMag PA = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PA, "(PA) Paragon", 21);
        public static readonly TypyDokumentow_HandloMag PAi = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PAi, "(PAi) Paragon imienny", 21);
        public static readonly TypyDokumentow_HandloMag ZK = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.ZK, "(ZK) Zamówienie od klienta", 16);
        public static readonly TypyDokumentow_HandloMag WZ = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.WZ, "(WZ) Wydanie zewnętrzne", 11);
        public static readonly TypyDokumentow_HandloMag WZv = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.WZv, "(WZv) Wydanie zewnętrzne z VAT", 11);
        public static readonly TypyDokumentow_HandloMag PZ = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PZ, "(PZ) Przyjęcie zewnętrzne", 10);
        public static readonly TypyDokumentow_HandloMag PZv = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PZv, "(PZv) Przyjęcie zewnętrzne z VAT", 10);
        public static readonly TypyDokumentow_HandloMag FZ = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FZ, "(FZ) Faktura VAT Zakupu", 1);
        public static readonly TypyDokumentow_HandloMag PW = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PW, "(PW) Przychód wewnętrzny", 12);
        public static readonly TypyDokumentow_HandloMag RW = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.RW, "(RW) Rozchód wewnętrzny", 13);
        public static readonly TypyDokumentow_HandloMag MM = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.MM, "(MM) Przesunięcie MM", 9);
        /// <summary>
        /// FSk and FZk wrap the enum values FS_k and FZ_k but are left out of every list returned
        /// below, so they can be reached only through these fields.
        /// </summary>
        public static readonly TypyDokumentow_HandloMag FSk = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FS_k, "(FSk) Korekta Faktury Sprzedaży", 6);
        public static readonly TypyDokumentow_HandloMag FZk = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FZ_k, "(FZk) Korekta Faktury Zakupu", 5);
        public static readonly TypyDokumentow_HandloMag RR = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.RR, "(RR) Faktura RR", 1);
        public static readonly TypyDokumentow_HandloMag ZD = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.ZD, "(ZD) Zlecenie Dostawy", 15);

        public ETypDokumentu_HandloMag Typ { get; set; }
        public string Nazwa { get; set; }
        public int Typ_GT { get; set; }
        /// <summary>
        /// Public and empty, unlike the private constructor, so it creates an instance outside the
        /// static set. That instance has Typ at the enum's default, Nazwa null and Typ_GT 0, and
        /// its ToString returns null until Nazwa is set.
        /// </summary>
        public TypyDokumentow_HandloMag()
        {
        }

        TypyDokumentow_HandloMag(ETypDokumentu_HandloMag typ, string nazwa, int typGT)
        {
            this.Typ = typ;
            this.Nazwa = nazwa;
            this.Typ_GT = typGT;
        }

        public override string ToString()
        {
            return this.Nazwa;
        }

        /// <summary>
        /// Returns fourteen instances: the seven of Handlowe, then the seven of Magazynowe, in the
        /// same order. A type added to either group has to be added here too before it appears in
        /// this list.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Wszystkie()
        {
            List<TypyDokumentow_HandloMag> lista = new List<TypyDokumentow_HandloMag>
            {
                TypyDokumentow_HandloMag.FS,
                TypyDokumentow_HandloMag.PA,
                TypyDokumentow_HandloMag.PAi,
                TypyDokumentow_HandloMag.ZK,
                TypyDokumentow_HandloMag.FZ,
                TypyDokumentow_HandloMag.RR,
                TypyDokumentow_HandloMag.ZD,
                TypyDokumentow_HandloMag.WZ,
                TypyDokumentow_HandloMag.WZv,
                TypyDokumentow_HandloMag.PZ,
                TypyDokumentow_HandloMag.PZv,
                TypyDokumentow_HandloMag.PW,
                TypyDokumentow_HandloMag.RW,
                TypyDokumentow_HandloMag.MM
            };
            return lista;
        }
        /// <summary>
        /// Seven types from FS to ZD; Sprzedazowe and Zakupowe each return a subset of this list.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Handlowe()
        {
            List<TypyDokumentow_HandloMag> lista = new List<TypyDokumentow_HandloMag>
            {
                TypyDokumentow_HandloMag.FS,
                TypyDokumentow_HandloMag.PA,
                TypyDokumentow_HandloMag.PAi,
                TypyDokumentow_HandloMag.ZK,
                TypyDokumentow_HandloMag.FZ,
                TypyDokumentow_HandloMag.RR,
                TypyDokumentow_HandloMag.ZD
            };
            return lista;
        }
        /// <summary>
        /// Seven stock types; Wewnetrzne returns the last three of them, PW, RW and MM.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Magazynowe()
        {
            List<TypyDokumentow_HandloMag> lista = new List<TypyDokumentow_HandloMag>
            {
                TypyDokumentow_HandloMag.WZ,
                TypyDokumentow_HandloMag.WZv,
                TypyDokumentow_HandloMag.PZ,
                TypyDokumentow_HandloMag.PZv,
                TypyDokumentow_HandloMag.PW,
                TypyDokumentow_HandloMag.RW,
                TypyDokumentow_HandloMag.MM
            };
            return lista;
        }
        public static List<TypyDokumentow_HandloMag> Wewnetrzne()
        {
            List<TypyDokumentow_HandloMag> lista = new List<TypyDokumentow_HandloMag>
            {
                TypyDokumentow_HandloMag.PW,
                TypyDokumentow_HandloMag.RW,
                TypyDokumentow_HandloMag.MM
            };
            return lista;
        }
        /// <summary>
        /// FS, PA and PAi, the first three entries of Handlowe.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Sprzedazowe()
        {
            List<TypyDokumentow_HandloMag> lista = new List<TypyDokumentow_HandloMag>
            {
                TypyDokumentow_HandloMag.FS,
                TypyDokumentow_HandloMag.PA,
                TypyDokumentow_HandloMag.PAi
            };
            return lista;
        }

        /// <summary>
        /// FZ and RR, which also share Typ_GT 1.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Zakupowe()
        {
            List<TypyDokumentow_HandloMag> lista = new List<TypyDokumentow_HandloMag>
            {
                TypyDokumentow_HandloMag.FZ,
                TypyDokumentow_HandloMag.RR
            };
            return lista;
        }


        /// <summary>
        /// Checks the raw enum against eight values and returns true on any match. For example, PAi
        /// gives true while PA gives false, and FSzal and FSzal_k give true even though no static
        /// instance wraps them.
        /// </summary>
        public static bool CzyObslugujeAdresDostawy(ETypDokumentu_HandloMag typ)
        {
            if(typ == ETypDokumentu_HandloMag.FSzal ||
                typ == ETypDokumentu_HandloMag.FS ||
                typ == ETypDokumentu_HandloMag.FS_k ||
                typ == ETypDokumentu_HandloMag.FSzal_k ||
                typ == ETypDokumentu_HandloMag.PAi ||
                typ == ETypDokumentu_HandloMag.WZ ||
                typ == ETypDokumentu_HandloMag.WZv ||
                typ == ETypDokumentu_HandloMag.ZK
                )
                return true;

            // Every other enum value, including ZD, PZ and FZ, falls through to false.
            return false;
        }
    }
}
