/*
 * Declares COM interfaces and enums that .NET code uses to reach a COM automation object. Each
 * interface is marked ComImport with a fixed Guid, so casts and calls are bound to the COM
 * interface with that id. Every member is an InternalCall stub identified by its DispId. Values
 * cross the boundary as VARIANTs (object marshaled as Struct), BSTR strings or IDispatch pointers.
 * The collection interfaces offer Dodaj and an enumerator wrapped from the COM enumeration.
 * TypeIdentifier lets the runtime treat these types as equivalent to types with the same identity
 * in other assemblies.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace InsERT
{
    /// <summary>
    /// DefaultMember("Baza") together with DispId(0) makes Baza the default property, so a
    /// late-bound read of the object with no member name returns Baza.
    /// </summary>
    [Guid("F86219C4-E1C0-47A7-BC55-3C0D03761F3D")]
    [CompilerGenerated]
    [DefaultMember("Baza")]
    [ComImport]
    [TypeIdentifier]
    public interface Aplikacja : _GTA
    {
        [DispId(0)]
        Baza Baza
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [Guid("BA01B97F-46CE-4927-B5C9-7F27D698132E")]
    [CompilerGenerated]
    [DefaultMember("Identyfikator")]
    [ComImport]
    [TypeIdentifier]
    public interface DanePodmiotu : _Obiekt
    {
        /// <summary>
        /// Identyfikator arrives as a boxed VARIANT whose runtime type is chosen by the COM side,
        /// so compare it with Equals; == on object compares references and is false for two
        /// separately boxed equal numbers.
        /// </summary>
        [DispId(0)]
        object Identyfikator
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// NIP is read-only here and comes back as a BSTR; a null BSTR from COM becomes a null
        /// string, so check for null before using it.
        /// </summary>
        [DispId(3)]
        string NIP
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// Declares no base interface, so it has only these two members; KodBledu is the default member
    /// through DispId(0).
    /// </summary>
    [Guid("9CA759DF-074C-4C0F-83EC-F1384288A274")]
    [CompilerGenerated]
    [DefaultMember("KodBledu")]
    [ComImport]
    [TypeIdentifier]
    public interface ImBladWykonania
    {
        [DispId(0)]
        int KodBledu
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        string Opis
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// Enumerating this collection yields each element as object, so callers must cast each item to
    /// the interface they expect.
    /// </summary>
    [Guid("86A60E07-D98E-4659-B2CC-46151BC37ED3")]
    [CompilerGenerated]
    [DefaultMember("Element")]
    [ComImport]
    [TypeIdentifier]
    public interface ImBledyWykonania : _GTA, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM enumerator id; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, and `new` hides IEnumerable.GetEnumerator so foreach
        /// calls this member.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [Guid("0FA3CA0F-AAD1-4F84-875C-9B0E48FD068A")]
    [CompilerGenerated]
    [ComImport]
    [TypeIdentifier]
    public interface Importer : _GTA
    {
        /// <summary>
        /// The path goes to COM as a BSTR and Typ selects the read mode. The bool result is the
        /// only outcome the signature returns, while details are exposed separately through
        /// BledyWykonania.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool WczytajPlik([In] [MarshalAs(UnmanagedType.BStr)] string Plik, [In] WczytajEnum Typ);

        /// <summary>
        /// The defaults -1 and gtaSubiektDokumentDowolny apply only when a caller omits the
        /// arguments, and C# writes them into each call site, so changing them here has no effect
        /// until callers are rebuilt.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ZapiszObiekt([In] int Zakres = -1, [In] SubiektDokumentEnum Typ = SubiektDokumentEnum.gtaSubiektDokumentDowolny);

        [DispId(7)]
        ImBledyWykonania BledyWykonania
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Zamknij();
    }

    /// <summary>
    /// The setters take any object and marshal it as a VARIANT, so a wrong value type is only
    /// rejected, if at all, on the COM side. Members map to COM slots by declaration order after
    /// the base interface, so keep their order when editing.
    /// </summary>
    [Guid("C412DA98-77E8-4B99-B76E-0183CA75A226")]
    [CompilerGenerated]
    [ComImport]
    [TypeIdentifier]
    public interface KhAdresDostawy : _GTA
    {
        [DispId(101)]
        object Nazwa
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(102)]
        object Ulica
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(103)]
        object NrDomu
        {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(105)]
        object KodPocztowy
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(106)]
        object Miejscowosc
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(108)]
        object Telefon
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Unlike the VARIANT fields around it, Panstwo is a plain int in both directions.
        /// </summary>
        [DispId(109)]
        int Panstwo
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is write-only, so C# cannot read the flag back; a caller that needs it
        /// later must keep its own copy.
        /// </summary>
        [DispId(113)]
        bool UstawJakoDomyslny
        {
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    [Guid("A11BA084-61B4-4919-B5DB-D8F32BE4079A")]
    [CompilerGenerated]
    [DefaultMember("Element")]
    [ComImport]
    [TypeIdentifier]
    public interface KhAdresyDostaw : _Kolekcja
    {
        /// <summary>
        /// When Val is omitted, the interop layer passes a missing-parameter VARIANT. The new item
        /// comes back through IDispatch as a plain object and must be cast by the caller.
        /// </summary>
        [DispId(61438)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Dodaj([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Val);

        /// <summary>
        /// Zapisz is declared on the collection itself, apart from any save on the individual
        /// items.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Zapisz();
    }

    [Guid("D00140F4-DCEF-48A7-A19C-CA70350122EB")]
    [CompilerGenerated]
    [ComImport]
    [TypeIdentifier]
    public interface KhRachunek : _GTA
    {
        [DispId(100)]
        object Numer
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(101)]
        object Bank
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Podstawowy is a VARIANT rather than a bool, so reading it yields a boxed value of
        /// whatever type COM stores; test it with a cast or Convert, not a reference comparison.
        /// </summary>
        [DispId(102)]
        object Podstawowy
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    [Guid("BE1D4411-C726-4D52-B643-CE50B90A3D80")]
    [CompilerGenerated]
    [DefaultMember("Element")]
    [ComImport]
    [TypeIdentifier]
    public interface KhRachunki : _Kolekcja
    {
        [DispId(61438)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Dodaj([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Val);

        /// <summary>
        /// This member uses the same enumerator wrapping as ImBledyWykonania, so foreach over the
        /// accounts yields objects to cast.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [Guid("68D70EB2-D94C-4715-87CB-DA792FC2344D")]
    [CompilerGenerated]
    [ComImport]
    [TypeIdentifier]
    public interface KhTelefon : _GTA
    {
        [DispId(102)]
        object Numer
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Like the account flag, this is a VARIANT in both directions, so the same boxing and
        /// comparison rules apply.
        /// </summary>
        [DispId(103)]
        object Podstawowy
        {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    [Guid("7F1B0DB5-EF2F-4930-906E-38D58A27F913")]
    [CompilerGenerated]
    [ComImport]
    [TypeIdentifier]
    public interface KhTelefony : _Kolekcja
    {
        /// <summary>
        /// IndexerName("Element") plus DispId(0) makes the indexer the default property, so
        /// telefony[i] reaches it. The valid range of idx is not set here, so check it against
        /// Liczba.
        /// </summary>
        [IndexerName("Element")]
        [DispId(0)]
        object this[[In] int idx]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Liczba is the element count reported by COM and is read-only.
        /// </summary>
        [DispId(61439)]
        int Liczba
        {
            [DispId(61439)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(61438)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Dodaj([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Val);

        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [Guid("BF0A5F02-A66E-4A56-987E-AF9A8E55725D")]
    [CompilerGenerated]
    [ComImport]
    [TypeIdentifier]
    public interface KontrahenciManager : _GTA
    {
        /// <summary>
        /// Istnieje and Wczytaj take the id as a VARIANT. Wczytaj returns an untyped IDispatch
        /// object, while the Wg variants below take a KontrahentParamWyszukEnum that selects how
        /// vId is matched.
        /// </summary>
        [DispId(61436)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Istnieje([In] [MarshalAs(UnmanagedType.Struct)] object vId);

        [DispId(61437)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Wczytaj([In] [MarshalAs(UnmanagedType.Struct)] object Id);

        /// <summary>
        /// DodajKontrahenta returns a typed Kontrahent interface, unlike Wczytaj, so no cast is
        /// needed.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Kontrahent DodajKontrahenta();

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IstniejeWg([In] [MarshalAs(UnmanagedType.Struct)] object vId, [In] KontrahentParamWyszukEnum eKhParamWyszukiwania);

        /// <summary>
        /// This member pairs with IstniejeWg: the same Id and search mode used to test existence
        /// can be passed here to load the match.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Kontrahent WczytajKontrahentaWg([In] [MarshalAs(UnmanagedType.Struct)] object Id, [In] KontrahentParamWyszukEnum eKhParamWyszukiwania);
    }

    /// <summary>
    /// Implicit numbering gives gtaAutentykacjaMieszana 0 and gtaAutentykacjaWindows 1.
    /// </summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.AutentykacjaEnum")]
    public enum AutentykacjaEnum
    {
        gtaAutentykacjaMieszana,
        gtaAutentykacjaWindows,
    }

    /// <summary>
    /// The first five names number themselves 0 to 4. The explicit values that follow reuse 0 to 3,
    /// so gtaDokVatTransSprzedazKrajowa equals gtaDokVatTransZakupKrajowy (0) and
    /// gtaDokVatTransEksportTowarowPozaUE equals gtaDokVatTransImportTowarowSpozaUE (1). The
    /// remaining names take 6 and 10 to 14, and no name has the value 5.
    /// </summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.DokVatTransakcjaVATEnum")]
    public enum DokVatTransakcjaVATEnum
    {
        gtaDokVatTransZakupKrajowy,
        gtaDokVatTransImportTowarowSpozaUE,
        gtaDokVatTransWewnatrzwspolNabycieTowarow,
        gtaDokVatTransTransakcjaTrojstronnaNabycie,
        gtaDokVatTransImportUslug,
        gtaDokVatTransOdwrotneObciazenie = 6,
        /// <summary>
        /// Because these values duplicate earlier names, a switch cannot list both names of one
        /// value as separate case labels. ToString on 0 to 3 may return either of the two names for
        /// that value.
        /// </summary>
        gtaDokVatTransSprzedazKrajowa = 0,
        gtaDokVatTransEksportTowarowPozaUE = 1,
        gtaDokVatTransWewnatrzwspolDostawaTowarow = 2,
        gtaDokVatTransTransakcjaTrojstronnaDostawa = 3,
        gtaDokVatTransWewnatrzwspolNabycieTowarowPodNalezny = 10,
        gtaDokVatTransImportUslugPodatekNalezny = 11,
        gtaDokVatTransSprzedazPozaTerytoriumKraju = 12,
        gtaDokVatTransWewnatrzwspolSprzedazTowarowSK = 13,
        gtaDokVatTransWewnatrzwspolSprzedazTowarowOSS = 14,
    }
}
