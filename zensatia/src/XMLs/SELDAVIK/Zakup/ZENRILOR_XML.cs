/*
 * Defines plain classes that XmlSerializer maps to and from two XML document shapes, one under the
 * Zakup namespace and one under the Sprzedaz namespace. In Zakup, data runs from BusinessManager
 * through Invoices to a list of Invoice objects. Each invoice carries a FinancialPeriod, a
 * Creditor wrapping a Supplier, header dates and amounts, and an InvoiceLines list whose lines
 * hold material, quantity, amounts and VAT. Sprzedaz holds a Journal with its period and sales
 * accounts, a Debtor wrapping a Customer with contact data, amounts with both Amount and
 * ForeignAmount, payment terms, account lines and references. The types hold no logic or shared
 * state, and every leaf value is a string, so text passes through without numeric, boolean or date
 * conversion.
 */
using System.Collections.Generic;

namespace zensatia.XMLs.SELDAVIK.Zakup
{
    /// <summary>
    /// The XmlRoot name only takes effect when this class is serialized on its own. As a child of
    /// Invoice, the element name comes from the XmlElement on Invoice.FinancialPeriod, so changing
    /// only this attribute does not rename the nested element.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "FinancialPeriod")]
    public class FinancialPeriod
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Year")]
        public string Year { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Period")]
        public string Period { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// BeginDate and EndDate stay as raw text. No date format is enforced here, so a value that
        /// cannot be parsed as a date still deserializes without error and reaches the caller
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "BeginDate")]
        public string BeginDate { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "EndDate")]
        public string EndDate { get; set; }
    }

    /// <summary>
    /// Name and ISOCode are read from child elements, while Ref and ExternalRef come from
    /// attributes on the Country element itself. For example, &lt;Country
    /// Ref="7"&gt;&lt;Name&gt;X&lt;/Name&gt;&lt;/Country&gt; gives Ref "7", Name "X" and a null
    /// ISOCode.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Country")]
    public class Country
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ISOCode")]
        public string ISOCode { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }
    }

    /// <summary>
    /// Postal and contact data for a supplier. Any element missing from the XML leaves its property
    /// null, including the nested Country object, so readers must check each step before going
    /// deeper.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Address")]
    public class Address
    {

        [System.Xml.Serialization.XmlElement(ElementName = "AddressLine1")]
        public string AddressLine1 { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "AddressLine2")]
        public string AddressLine2 { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "AddressLine3")]
        public string AddressLine3 { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "PostalCode")]
        public string PostalCode { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "City")]
        public string City { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Country")]
        public Country Country { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Phone")]
        public string Phone { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Email")]
        public string Email { get; set; }
    }

    /// <summary>
    /// IsTaxable is a string, so text such as true, 1 or an empty element is kept exactly as
    /// written. Turning it into a yes or no is left to whoever reads the object.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "VATHandling")]
    public class VATHandling
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IsTaxable")]
        public string IsTaxable { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    /// <summary>
    /// Only Ref is an attribute; the name, keyword, address, VAT handling and VAT number are child
    /// elements of the Supplier element.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Supplier")]
    public class Supplier
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Keyword")]
        public string Keyword { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Address")]
        public Address Address { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "VATHandling")]
        public VATHandling VATHandling { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "VATNumber")]
        public string VATNumber { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    /// <summary>
    /// Creditor adds one nesting level, so an invoice's supplier is reached as
    /// Invoice.Creditor.Supplier. Either step is null when its element is absent.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Creditor")]
    public class Creditor
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Supplier")]
        public Supplier Supplier { get; set; }
    }

    /// <summary>
    /// XmlText maps the element's character content to Text, while Ref comes from an attribute. For
    /// example, &lt;DueDate Ref="1"&gt;abc&lt;/DueDate&gt; yields Ref "1" and Text "abc".
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "DueDate")]
    public class DueDate
    {

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// The wrapper has a single DueDate property rather than a list, so it models one DueDate child
    /// per DueDates element.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "DueDates")]
    public class DueDates
    {

        [System.Xml.Serialization.XmlElement(ElementName = "DueDate")]
        public DueDate DueDate { get; set; }
    }

    /// <summary>
    /// Code and Rate are both kept as text. Rate is not parsed, so its decimal separator and
    /// precision are whatever the XML contains.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Currency")]
    public class Currency
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Code")]
        public string Code { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Rate")]
        public string Rate { get; set; }
    }

    /// <summary>
    /// TaxableAmount, TotalAmount, VATAmount and TotalInclusiveAmount share one shape, a single
    /// Amount child, but stay separate types because each maps a differently named element.
    /// TaxableAmount is reused by both Invoice and InvoiceLine.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "TaxableAmount")]
    public class TaxableAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "TotalAmount")]
    public class TotalAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "VATAmount")]
    public class VATAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "TotalInclusiveAmount")]
    public class TotalInclusiveAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }
    }

    /// <summary>
    /// Pairs the VATAmount element with the rate text in Percentage. Nothing here ties the amount
    /// to the percentage or to the line's TaxableAmount, so any arithmetic check must be done by
    /// the reader.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "VAT")]
    public class VAT
    {

        [System.Xml.Serialization.XmlElement(ElementName = "VATAmount")]
        public VATAmount VATAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Percentage")]
        public string Percentage { get; set; }
    }

    /// <summary>
    /// Identifies the item on an invoice line by its Ref attribute plus Keyword and Description
    /// elements.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Material")]
    public class Material
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Keyword")]
        public string Keyword { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    /// <summary>
    /// Ref and Type are attributes on the InvoiceLine element. Type is free text, so this class
    /// does not restrict which values may appear.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "InvoiceLine")]
    public class InvoiceLine
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Material")]
        public Material Material { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Quantity")]
        public string Quantity { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "TaxableAmount")]
        public TaxableAmount TaxableAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "TotalAmount")]
        public TotalAmount TotalAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "VAT")]
        public VAT VAT { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "InvoiceLines")]
    public class InvoiceLines
    {
        /// <summary>
        /// An XmlElement on a List with no XmlArray wrapper maps each repeated InvoiceLine child
        /// directly into this list. Because of the initializer, an InvoiceLines built in code
        /// starts with an empty list rather than null.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "InvoiceLine")]
        public List<InvoiceLine> InvoiceLine { get; set; } = new List<InvoiceLine>();
    }

    /// <summary>
    /// One invoice holds header data, the creditor, dates, currency, totals, the supplier's
    /// document number and its lines. Ref is read from an attribute on the Invoice element.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Invoice")]
    public class Invoice
    {

        [System.Xml.Serialization.XmlElement(ElementName = "FinancialPeriod")]
        public FinancialPeriod FinancialPeriod { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Creditor")]
        public Creditor Creditor { get; set; }

        /// <summary>
        /// DocumentDate is plain text with no date conversion, unlike a DateTime property, which
        /// would demand the XML schema date format.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "DocumentDate")]
        public string DocumentDate { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "DueDates")]
        public DueDates DueDates { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Currency")]
        public Currency Currency { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "TaxableAmount")]
        public TaxableAmount TaxableAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "TotalInclusiveAmount")]
        public TotalInclusiveAmount TotalInclusiveAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "SupplierDocumentNumber")]
        public string SupplierDocumentNumber { get; set; }

        /// <summary>
        /// InvoiceLines is a wrapper object, so a line is reached as InvoiceLines.InvoiceLine[i].
        /// The wrapper itself is null when the element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "InvoiceLines")]
        public InvoiceLines InvoiceLines { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "Invoices")]
    public class Invoices
    {

        /// <summary>
        /// Repeated Invoice children fill this list. It has no initializer, so an Invoices object
        /// created in code has a null list until one is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Invoice")]
        public List<Invoice> Invoice { get; set; }
    }

    /// <summary>
    /// Top-level element of the Zakup shape. An XmlSerializer built for typeof(BusinessManager)
    /// uses this XmlRoot name as the expected root element when reading and writing.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "BusinessManager")]
    public class BusinessManager
    {
        [System.Xml.Serialization.XmlElement(ElementName = "Invoices")]
        public Invoices Invoices { get; set; }

        /// <summary>
        /// Binds an attribute named xsi in the namespace reserved for namespace declarations, which
        /// is the xmlns:xsi declaration on the root element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }

    }
}

namespace zensatia.XMLs.SELDAVIK.Sprzedaz
{



    /// <summary>
    /// Same members as the Zakup FinancialPeriod, but a separate type in this namespace. Objects of
    /// the two cannot be assigned to each other without copying field by field.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "FinancialPeriod")]
    public class FinancialPeriod
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Year")]
        public string Year { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Period")]
        public string Period { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "BeginDate")]
        public string BeginDate { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "EndDate")]
        public string EndDate { get; set; }
    }

    /// <summary>
    /// TaxToPayAccount and CentralisationAccount have identical members: Keyword and Description
    /// elements plus Ref, ExternalRef and Type attributes. They differ only in the element name
    /// they map.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "TaxToPayAccount")]
    public class TaxToPayAccount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Keyword")]
        public string Keyword { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "CentralisationAccount")]
    public class CentralisationAccount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Keyword")]
        public string Keyword { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Groups exactly one TaxToPayAccount and one CentralisationAccount as child elements. Either
    /// is null when its element is missing.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "SalesAccounts")]
    public class SalesAccounts
    {

        [System.Xml.Serialization.XmlElement(ElementName = "TaxToPayAccount")]
        public TaxToPayAccount TaxToPayAccount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "CentralisationAccount")]
        public CentralisationAccount CentralisationAccount { get; set; }
    }

    /// <summary>
    /// A Journal combines a description, its FinancialPeriod and its SalesAccounts. Ref,
    /// ExternalRef and Type come from attributes on the Journal element.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Journal")]
    public class Journal
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "FinancialPeriod")]
        public FinancialPeriod FinancialPeriod { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "SalesAccounts")]
        public SalesAccounts SalesAccounts { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "Country")]
    public class Country
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ISOCode")]
        public string ISOCode { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }
    }

    /// <summary>
    /// Unlike the Zakup Address, this one also maps a State element. Both namespaces otherwise
    /// share the same address lines, postal code, city, country, phone and email.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Address")]
    public class Address
    {

        [System.Xml.Serialization.XmlElement(ElementName = "AddressLine1")]
        public string AddressLine1 { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "AddressLine2")]
        public string AddressLine2 { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "AddressLine3")]
        public string AddressLine3 { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "PostalCode")]
        public string PostalCode { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "City")]
        public string City { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Country")]
        public Country Country { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "State")]
        public string State { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Phone")]
        public string Phone { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Email")]
        public string Email { get; set; }
    }

    /// <summary>
    /// Language has no child elements or text property; only the Ref and ExternalRef attributes are
    /// mapped. Any content inside the element is therefore not captured on deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Language")]
    public class Language
    {

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "VATHandling")]
    public class VATHandling
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IsTaxable")]
        public string IsTaxable { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    /// <summary>
    /// Contact reuses this namespace's Language and Address types, so a contact's address has the
    /// same fields, State included, as the customer's own address.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Contact")]
    public class Contact
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "FirstName")]
        public string FirstName { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Language")]
        public Language Language { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Address")]
        public Address Address { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    /// <summary>
    /// Carries the customer's identity attributes, address, language, VAT handling and numbers,
    /// collection-letter setting, blocking flags and one Contact.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Customer")]
    public class Customer
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Keyword")]
        public string Keyword { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Address")]
        public Address Address { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Language")]
        public Language Language { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "VATHandling")]
        public VATHandling VATHandling { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "VATNumber")]
        public string VATNumber { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "TradeNumber")]
        public string TradeNumber { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "SendCollectionLetter")]
        public string SendCollectionLetter { get; set; }

        /// <summary>
        /// The IsBlocked flags are strings, not bools. Values such as true, false or an empty
        /// element are kept as text and cannot fail deserialization the way a malformed bool would.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "IsBlocked")]
        public string IsBlocked { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IsBlockedInvoicing")]
        public string IsBlockedInvoicing { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IsBlockedEstimates")]
        public string IsBlockedEstimates { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IsBlockedDeliveries")]
        public string IsBlockedDeliveries { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Contact")]
        public Contact Contact { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }
    }

    /// <summary>
    /// Debtor wraps one Customer, so the customer is reached as Debtor.Customer, mirroring how
    /// Creditor wraps Supplier in Zakup.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Debtor")]
    public class Debtor
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Customer")]
        public Customer Customer { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "DueDate")]
    public class DueDate
    {

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Text { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "DueDates")]
    public class DueDates
    {

        [System.Xml.Serialization.XmlElement(ElementName = "DueDate")]
        public DueDate DueDate { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "Currency")]
    public class Currency
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Code")]
        public string Code { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Rate")]
        public string Rate { get; set; }
    }

    /// <summary>
    /// In this namespace, each amount type maps both Amount and ForeignAmount children as text. No
    /// relation between the two, or to Currency.Rate, is computed or checked in these classes.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "TaxableAmount")]
    public class TaxableAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ForeignAmount")]
        public string ForeignAmount { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "TotalAmount")]
    public class TotalAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ForeignAmount")]
        public string ForeignAmount { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "VATAmount")]
    public class VATAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ForeignAmount")]
        public string ForeignAmount { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "TotalInclusiveAmount")]
    public class TotalInclusiveAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ForeignAmount")]
        public string ForeignAmount { get; set; }
    }

    /// <summary>
    /// AmountDue adds a Ref attribute to the same Amount and ForeignAmount pair. AmountsDue wraps
    /// one such instance.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "AmountDue")]
    public class AmountDue
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ForeignAmount")]
        public string ForeignAmount { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "AmountsDue")]
    public class AmountsDue
    {

        [System.Xml.Serialization.XmlElement(ElementName = "AmountDue")]
        public AmountDue AmountDue { get; set; }
    }

    /// <summary>
    /// Same attribute-plus-text shape as DueDate: Ref comes from the attribute and Text from the
    /// element content. A number in the content therefore stays a string.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "DueAfterDay")]
    public class DueAfterDay
    {

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Text { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "DueAfterDays")]
    public class DueAfterDays
    {

        [System.Xml.Serialization.XmlElement(ElementName = "DueAfterDay")]
        public DueAfterDay DueAfterDay { get; set; }
    }

    /// <summary>
    /// CalculateDueDateFrom and DiscountBase are attributes held as text alongside Ref, ExternalRef
    /// and Type. This class does not compute a due date from them or from DueAfterDays.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "PaymentCondition")]
    public class PaymentCondition
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "DueAfterDays")]
        public DueAfterDays DueAfterDays { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Percentage")]
        public string Percentage { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "CalculateDueDateFrom")]
        public string CalculateDueDateFrom { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "DiscountBase")]
        public string DiscountBase { get; set; }
    }

    /// <summary>
    /// A payment method is a Description element plus Ref, ExternalRef and Type attributes, the
    /// same identity pattern used by the account and journal types.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "PaymentMethod")]
    public class PaymentMethod
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Unlike the string Description properties elsewhere, this class keeps a Ref attribute with
    /// the text. Those string properties are unaffected by the shared name because their declared
    /// type is string.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Description")]
    public class Description
    {

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Text { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "Descriptions")]
    public class Descriptions
    {

        /// <summary>
        /// Descriptions holds a single Description property, so it models one Description child per
        /// Descriptions element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public Description Description { get; set; }
    }

    /// <summary>
    /// Price per unit carries the same Amount and ForeignAmount text pair as the other amount types
    /// in this namespace.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "PricePerUnit")]
    public class PricePerUnit
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ForeignAmount")]
        public string ForeignAmount { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "VAT")]
    public class VAT
    {

        [System.Xml.Serialization.XmlElement(ElementName = "VATAmount")]
        public VATAmount VATAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Percentage")]
        public string Percentage { get; set; }
    }

    /// <summary>
    /// VATType, Keyword and Description are child elements, while Ref, ExternalRef and Type are
    /// attributes. Type and VATType are separate values read from different places.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Account")]
    public class Account
    {

        [System.Xml.Serialization.XmlElement(ElementName = "VATType")]
        public string VATType { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Keyword")]
        public string Keyword { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ExternalRef")]
        public string ExternalRef { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "AccountAmount")]
    public class AccountAmount
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ForeignAmount")]
        public string ForeignAmount { get; set; }
    }

    /// <summary>
    /// Links one Account to its AccountAmount and a line Description kept as plain text. Ref is an
    /// attribute on the AccountLine element.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "AccountLine")]
    public class AccountLine
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Account")]
        public Account Account { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "AccountAmount")]
        public AccountAmount AccountAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "AccountLines")]
    public class AccountLines
    {

        /// <summary>
        /// A single AccountLine property, unlike the list in Zakup's InvoiceLines, so this wrapper
        /// models one AccountLine child.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "AccountLine")]
        public AccountLine AccountLine { get; set; }
    }

    /// <summary>
    /// Reference has only Ref and Type attributes and no content. References wraps one instance of
    /// it.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Reference")]
    public class Reference
    {

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "References")]
    public class References
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Reference")]
        public Reference Reference { get; set; }
    }

}
