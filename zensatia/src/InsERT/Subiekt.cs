/*
 * Declares managed views of COM interfaces so the program can drive an external application
 * through COM interop without a separate interop assembly. Each interface is marked ComImport and
 * TypeIdentifier, which lets the runtime treat these local declarations as equivalent to same-GUID
 * types declared elsewhere. Every member is InternalCall, so calls go to the COM object rather
 * than to a managed body. Navigation runs from the root interface through SuDokumentyManager,
 * which either opens a document list whose selection comes back as an Iterator, or creates a
 * document whose Pozycje collection takes new entries. VARIANT values surface as object and BSTR
 * values as string.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
namespace InsERT
{
    /// <summary>
    /// Root interface; DefaultMember names Baza, and its DispId 0 makes it the default value member
    /// for late-bound callers.
    /// </summary>
    [ComImport()]
    [Guid("F86219C4-E1C0-47A7-BC55-3C0D03761F3D")]
    [DefaultMember("Baza")]
    [TypeIdentifier()]
    public interface Aplikacja : _GTA
    {
        #region Properties
        [DispId(0)]
        Baza Baza { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        #endregion
    }

    [ComImport()]
    [Guid("BA01B97F-46CE-4927-B5C9-7F27D698132E")]
    [DefaultMember("Identyfikator")]
    [TypeIdentifier()]
    public interface DanePodmiotu : _Obiekt
    {
        #region Properties
        /// <summary>
        /// Identyfikator arrives as a VARIANT boxed into object, so callers must check or convert
        /// its runtime type before use.
        /// </summary>
        [DispId(0)]
        object Identyfikator { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get; }
        /// <summary>
        /// NIP is marshaled as a BSTR, so it reaches managed code as an ordinary string.
        /// </summary>
        [DispId(3)]
        string NIP { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
        #endregion
    }

    /// <summary>
    /// Makes a COM collection usable with foreach by exposing the standard enumerator member
    /// alongside an element count.
    /// </summary>
    [ComImport()]
    [Guid("624B85BD-7853-4630-94C4-736B72134099")]
    [TypeIdentifier()]
    public interface Iterator : IEnumerable
    {
        #region Methods
        /// <summary>
        /// DispId -4 is the standard new-enumerator id, and the custom marshaler turns the
        /// IEnumVARIANT returned by COM into a .NET IEnumerator; new hides
        /// IEnumerable.GetEnumerator so this marshaled form is the one used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        #endregion
        #region Properties
        /// <summary>
        /// The count is a plain int rather than a VARIANT, so no conversion is needed when reading
        /// it.
        /// </summary>
        [DispId(1)]
        int LiczbaElementow { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get; }
        #endregion
    }

    [ComImport()]
    [Guid("D6CFAB8D-E175-4B92-B02F-1DD6B6343E01")]
    [TypeIdentifier()]
    public interface KontrahenciLista : _Lista
    {
        #region Properties
        /// <summary>
        /// Getter and setter share DispId 61439 because both address one dispatch property; the
        /// setter's In attribute marks the value as passed only into the COM object.
        /// </summary>
        [DispId(61439)]
        bool MultiSelekcja { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61439)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61439)]
        [param: In]
        set; }
        #endregion
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61438)]
        void Wyswietl();
        /// <summary>
        /// The selection comes back as an Iterator, so callers enumerate object items and must cast
        /// each element themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61436)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Iterator ZaznaczeniKontrahenci();
        #endregion
    }

    [ComImport()]
    [Guid("B0AAA426-35E6-4893-B529-16ED0991D875")]
    [DefaultMember("Identyfikator")]
    [TypeIdentifier()]
    public interface Kontrahent : _Obiekt
    {
        #region Properties
        [DispId(0)]
        object Identyfikator { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get; }
        #endregion
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61435)]
        void Zamknij();
        #endregion
        #region Properties
        /// <summary>
        /// Symbol is read and written as a VARIANT; any boxed value a caller assigns is packed into
        /// a VARIANT for the server.
        /// </summary>
        [DispId(101)]
        object Symbol { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get; 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Struct)]
        set; }
        #endregion
    }

    [ComImport()]
    [Guid("B87D03F2-9801-483C-AF9E-B00C2532226E")]
    [DefaultMember("Identyfikator")]
    [TypeIdentifier()]
    public interface SuDokument : _Obiekt
    {
        #region Properties
        [DispId(0)]
        object Identyfikator { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get; }
        #endregion
        #region Methods
        /// <summary>
        /// bTylkoPokaz is optional with default false, so C# callers may write Wyswietl() with no
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61439)]
        void Wyswietl([In] bool bTylkoPokaz = false);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61435)]
        void Zamknij();
        #endregion
        #region Properties
        /// <summary>
        /// Pozycje returns the collection interface through which entries are added to this
        /// document.
        /// </summary>
        [DispId(101)]
        SuPozycje Pozycje { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        /// <summary>
        /// NumerPelny is a VARIANT, so its runtime type must be checked before treating it as text.
        /// </summary>
        [DispId(105)]
        object NumerPelny { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get; }
        #endregion
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(167)]
        void Przelicz();
        #endregion
    }

    [ComImport()]
    [Guid("B3B2B038-65B2-495B-A488-F2CF1DB7F57A")]
    [TypeIdentifier()]
    public interface SuDokumentyLista : _Lista
    {
        #region Properties
        [DispId(61439)]
        bool MultiSelekcja { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61439)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61439)]
        [param: In]
        set; }
        #endregion
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61438)]
        void Wyswietl();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61428)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Iterator ZaznaczoneDokumenty();
        #endregion
    }

    [ComImport()]
    [Guid("D0253C29-C18B-466C-91FC-B0D29BF38ADB")]
    [TypeIdentifier()]
    public interface SuDokumentyManager : _GTA
    {
        #region Methods
        /// <summary>
        /// Wybierz hands back a list interface, while DodajFZ below hands back a new document
        /// interface; both are reached through this manager.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokumentyLista Wybierz();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajFZ();
        #endregion
    }

    [ComImport()]
    [Guid("011AE43E-3AE7-4141-8FC9-E514AB51CDB2")]
    [DefaultMember("Element")]
    [TypeIdentifier()]
    public interface SuPozycje : _Kolekcja
    {
        #region Methods
        /// <summary>
        /// Dodaj returns a plain IDispatch object, so callers need late binding such as dynamic to
        /// reach the new entry's members; the Optional argument may be omitted, in which case C#
        /// passes Type.Missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61438)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Dodaj([In, MarshalAs(UnmanagedType.Struct), Optional] object Val);
        #endregion
    }

    /// <summary>
    /// Extends Aplikacja and redeclares Baza with new while keeping DispId 0, so the default member
    /// stays the same on this interface.
    /// </summary>
    [ComImport()]
    [Guid("1AC1D192-883C-4B55-9EF3-19DE0DE3FC68")]
    [DefaultMember("Baza")]
    [TypeIdentifier()]
    public interface Subiekt : Aplikacja
    {
        #region Properties
        [DispId(0)]
        new Baza Baza { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        [DispId(1)]
        string PodmiotNazwa { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
        [DispId(2)]
        string OperatorNazwa { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
        [DispId(6)]
        string Wersja { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
        /// <summary>
        /// MagazynId is both readable and writable as a VARIANT, with getter and setter sharing
        /// DispId 15.
        /// </summary>
        [DispId(15)]
        object MagazynId { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get; 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Struct)]
        set; }
        [DispId(21)]
        DanePodmiotu DanePodmiotu { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        [DispId(23)]
        SuDokumentyManager SuDokumentyManager { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        #endregion
    }
}
