using System;
using System.Collections.Generic;

namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Dokument przygotowany do importu do Subiekta: nagłówek, kontrahent, pozycje, płatność i
    /// transport. Czytany i zapisywany przez XmlSerializer, więc ma tylko publiczne właściwości.
    /// </summary>
    public class PreDokument
    {
        public ETypDokumentu_HandloMag? TypDokumentu { get; set; }

        /// <summary>
        /// Numer w serii Subiekta; null albo 0 zostawia numerację Subiektowi.
        /// </summary>
        public int? Numer { get; set; }
        public string NumerPelny { get; set; }
        /// <summary>
        /// Numer oryginału; pusty tekst wyłącza sprawdzanie duplikatu.
        /// </summary>
        public string NumerZewnetrzny { get; set; } = "";

        public DateTime DataUtworzenia { get; set; } = DateTime.Today;
        public DateTime? DataDostawy { get; set; }
        public DateTime? TerminPlatnosci { get; set; }
        public DateTime? TerminRealizacji { get; set; }

        public string Kategoria { get; set; }
        public string Magazyn { get; set; }
        public string MagazynDo { get; set; }

        public PreKlient Klient { get; set; }
        public PreAdres AdresDostawy { get; set; }

        /// <summary>
        /// Nazwa formy płatności z Subiekta; pusta zostawia płatność dokumentu bez zmian.
        /// </summary>
        public string RodzajPlatnosci { get; set; }
        /// <summary>
        /// null oznacza rodzaj transakcji wybrany przez Subiekta.
        /// </summary>
        public ERodzajTransakcjiVAT? RodzajTransakcjiVAT { get; set; }
        public string Uwagi { get; set; }

        public string Waluta { get; set; } = "PLN";

        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public decimal WartoscPoRabacieNetto { get; set; }
        public decimal WartoscPoRabacieBrutto { get; set; }
        /// <summary>
        /// Rabat procentowy na cały dokument.
        /// </summary>
        public decimal Rabat { get; set; }

        /// <summary>
        /// "Wywolaj" albo "Wycofaj" (nazwy ESkutekMagazynowy); pusty tekst zostawia status bez zmian.
        /// </summary>
        public string StatusDokumentuWERP { get; set; } = "";

        public string UslugaTransportu { get; set; }
        public decimal? UslugaTransportuCenaNetto { get; set; }
        public decimal? UslugaTransportuCenaBrutto { get; set; }
        public string UslugaTransportuStawkaVat { get; set; }

        public List<PrePozycja> Produkty { get; set; } = new List<PrePozycja>();
    }
}
