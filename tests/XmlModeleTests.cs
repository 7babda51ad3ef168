/*
 * Deserializes one shared invoice XML into two model types and checks the amounts and tax lines.
 * The constructor switches the current culture to en-US and Dispose restores it, so decimal
 * parsing does not depend on the machine's settings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Modele faktur XML czytane pod kulturą z kropką dziesiętną (en-US).
    /// </summary>
    public class XmlModeleTests : IDisposable
    {
        private readonly CultureInfo kultura = CultureInfo.CurrentCulture;

        public XmlModeleTests() => CultureInfo.CurrentCulture = new CultureInfo("en-US");

        public void Dispose() => CultureInfo.CurrentCulture = kultura;

        /// <summary>
        /// The unit net price is written with a comma and the other amounts with a dot. Under en-US
        /// a comma is a group separator, so 3.25 can only come from the model's own handling.
        /// </summary>
        private const string Faktura = "<Document-Invoice><Invoice-Lines><Line><Line-Item><InvoiceQuantity>12.50</InvoiceQuantity>"
            + "<InvoiceUnitNetPrice>3,25</InvoiceUnitNetPrice><NetAmount>40.63</NetAmount></Line-Item></Line></Invoice-Lines>"
            + "<Invoice-Summary><TotalNetAmount>1234.56</TotalNetAmount><Tax-Summary><Tax-Summary-Line><TaxRate>23</TaxRate></Tax-Summary-Line>"
            + "<Tax-Summary-Line><TaxRate>8</TaxRate></Tax-Summary-Line></Tax-Summary></Invoice-Summary></Document-Invoice>";

        /// <summary>
        /// Each call builds a new serializer for T over the same string.
        /// </summary>
        private static T Czytaj<T>() => (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(Faktura));

        [Fact]
        public void ComarchXlKwotyZKropkaLubPrzecinkiemIKazdaStawkaVat()
        {
            var xml = Czytaj<zensatia.XMLs.ComarchXL>();
            var poz = xml.InvoiceLines.Line[0].LineItem;
            Assert.Equal((12.50m, 3.25m, 40.63m, 1234.56m), (poz.InvoiceQuantityField, poz.InvoiceUnitNetPriceField, poz.NetAmountField, xml.InvoiceSummary.TotalNetAmountField));
            Assert.Equal(new[] { "23", "8" }, xml.InvoiceSummary.TaxSummary.TaxSummaryLine.Select(l => l.TaxRate));
        }

        [Fact]
        public void PlatonKwotyZKropkaBrakCenyIKazdaStawkaVat()
        {
            var xml = Czytaj<zensatia.XMLs.Platon.DocumentInvoice>();
            var poz = xml.InvoiceLines.Line[0].LineItem;
            Assert.Equal((12.50m, 3.25m, 40.63m, 1234.56m), (poz.InvoiceQuantityField, poz.InvoiceUnitNetPriceField, poz.NetAmountField, xml.InvoiceSummary.TotalNetAmountField));
            // The document has no gross price, so this field stays null.
            Assert.Null(poz.InvoiceUnitGrossPriceADisField);
            Assert.Equal(new[] { "23", "8" }, xml.InvoiceSummary.TaxSummary.TaxSummaryLine.Select(l => l.TaxRate));
        }
    }
}
