using InsERT;

#nullable enable

namespace NormeTor
{
	public partial class DokumentyHelper
	{
		#region Enums
		/// <summary>
		/// Zero selects the item's list price, and each negative value selects a price taken from
		/// deliveries or from the last sale, purchase or receipt documents. The numbers are set
		/// explicitly, so renumbering a member changes which level an integer cast to this enum
		/// selects.
		/// </summary>
		private enum EPoziomCen
		{
			/// <summary>
			/// Cena katologowa
			/// </summary>
			CenaKartotekowa = 0,
			/// <summary>
			/// Cena dostawy, którą mamy uzupełnioną z Last_Cost_PLN jeśli ZwrCenyZakupu = 0, lub Last_Cost_CUR jeśli ZwrCenyZakupu = 1
			/// </summary>
			CenaOstatniejDostawy = -1,
			/// <summary>
			/// Średnia ważona cena wszystkich istniejących dostaw towaru o dodatnim stanie
			/// </summary>
			SredniaWazonaCenaIstniejacychDostaw = -2,
			/// <summary>
			/// Średnia arytmetyczna cena wszystkich istniejących dostaw towaru o dodatnim stanie
			/// </summary>
			SredniaArytmetycznaCenaIstniejącychDostaw = -3,
			/// <summary>
			/// Wartość ceny zakupu (w walucie jeśli ZwrCenyZakupu = 1 lub w PLN jeśli ZwrCenyZakupu = 0) z najstarszej dostawy towaru o dodatnim stanie
			/// </summary>
			CenaNajstarszejIstniejącejDostawy = -4,
			/// <summary>
			/// Wartość ceny zakupu (w walucie jeśli ZwrCenyZakupu = 1 lub w PLN jeśli ZwrCenyZakupu = 0) z najmłodszej dostawy towaru o dodatnim stanie
			/// </summary>
			CenaNajmłodszejIstniejącejDostawy = -5,
			/// <summary>
			/// Wartość minimalnej ceny zakupu z wszystkich istniejących dostaw towaru o dodatnim stanie
			/// </summary>
			MinimalnaCenaIstniejącychDostaw = -6,
			/// <summary>
			/// Wartość maksymalnej ceny zakupu z wszystkich istniejących dostaw towaru o dodatnim stanie
			/// </summary>
			MaksymalnaCenaIstniejącychDostaw = -7,
			/// <summary>
			/// Wartość najmniejszej ceny dostawy z okresu podanego w raporcie
			/// </summary>
			MinimalnaCenaDstawy = -8,
			/// <summary>
			/// Wartość największej ceny dostawy z okresu podanego w raporcie
			/// </summary>
			MaksymalnaCenaDostawy = -9,
			/// <summary>
			/// Ostatnia cena z dokumentu sprzedaży wszystkich kontrahentów
			/// </summary>
			OstatniaCenaSprzedazy = -10,
			/// <summary>
			/// Ostatnia cena z dokumentu sprzedaży dla danego kontrahenta
			/// </summary>
			OstatniaCenaSprzedazyKontrahenta = -11,
			/// <summary>
			/// Ostatnia cena z dokumentów zakupu wszystkich kontrahentów
			/// </summary>
			OstatniaCenaZakupu = -12,
			/// <summary>
			/// Ostatnia cena z dokumentu zakupu dla danego kontrahenta
			/// </summary>
			OstatniaCenaZakupuKontrahenta = -13,
			/// <summary>
			/// Ostatnia cena z dokumentu przychodu zewnętrznego dla towarów wszystkich kontrahentów
			/// </summary>
			OstatniaCenaPrzychodu = -14,
		}

		#endregion Enums

		#region Delegates

		/// <summary>
		/// Reports the current position idx against the total suma, with no text.
		/// </summary>
		public delegate void PostepPrac( int idx, int suma );

		/// <summary>
		/// opisOperacji is optional at the call site, so handlers must accept null when the caller
		/// passes no description.
		/// </summary>
		public delegate void PostepPracZOpisem( int idx, int suma, string? opisOperacji = null );

		#endregion Delegates
	}
}
