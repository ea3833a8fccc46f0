/*
 * Maps metadata parts of a request (addresses, contacts, creators, dates, document descriptions,
 * document kinds, employees and entities) between settable objects and XML elements. Each class
 * writes itself with GetXml, which builds one element, or two sibling elements for a date range,
 * and returns it in a sequence. SetXml rebuilds the object from an element and returns the same
 * instance, so callers construct a fresh object, call SetXml and cast the result. Nested parts
 * hand off to their children's GetXml and SetXml: an address carries its street, a creator its
 * entity, a date its time or range, and a description its dates, kinds and other parts. Enum
 * values travel as their names, and each enum read here falls back to a fixed member when the name
 * cannot be resolved.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Request.Meta
{
	/// <summary>
	/// One postal address. GetXml writes its parts as children of an Adres element in a fixed
	/// order, whichever properties were set, and SetXml fills only the properties whose elements
	/// are present.
	/// </summary>
	public sealed class XAddress : 
		BaseElement, 
		IRequestElement 
	{
		public string      PostalCode     { get; set; }
		public string      Post           { get; set; }
		public string      City           { get; set; }
		/// <summary>
		/// Street is the only nested part. When it is non-null, it writes its own Ulica element
		/// even if the street text is empty.
		/// </summary>
		public XAddressStreet Street      { get; set; }
		public string      Building       { get; set; }
		public string      Appartment     { get; set; }
		public string      POBox          { get; set; }
		public string      Country        { get; set; }
		public string      TERC           { get; set; }
		public string      SIMC           { get; set; }
		public string      ULIC           { get; set; }
		public string      Province       { get; set; }
		public string      District       { get; set; }
		public string      Community      { get; set; }
		public string      Description    { get; set; }

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			var el = new XElement(A("Adres"));

			// Null and empty strings are both skipped, so an empty value and an unset one produce
			// the same XML, and both read back as null on a fresh instance.
			if(!string.IsNullOrEmpty(this.PostalCode)) el.Add(new XElement(A("KodPocztowy"), new XText(this.PostalCode)));
			if(!string.IsNullOrEmpty(this.Post)) el.Add(new XElement(A("Poczta"), new XText(this.Post)));
			if(!string.IsNullOrEmpty(this.City)) el.Add(new XElement(A("Miejscowosc"), new XText(this.City)));
			if(this.Street!=null) el.Add(this.Street.GetXml());
			if(!string.IsNullOrEmpty(this.Building)) el.Add(new XElement(A("Budynek"), new XText(this.Building)));
			if(!string.IsNullOrEmpty(this.Appartment)) el.Add(new XElement(A("Lokal"), new XText(this.Appartment)));
			if(!string.IsNullOrEmpty(this.POBox)) el.Add(new XElement(A("SkrytkaPocztowa"), new XText(this.POBox)));
			if(!string.IsNullOrEmpty(this.Country)) el.Add(new XElement(A("Kraj"), new XText(this.Country)));

			if(!string.IsNullOrEmpty(this.TERC)) el.Add(new XElement(A("TERC"), new XText(this.TERC)));
			if(!string.IsNullOrEmpty(this.SIMC)) el.Add(new XElement(A("SIMC"), new XText(this.SIMC)));
			if(!string.IsNullOrEmpty(this.ULIC)) el.Add(new XElement(A("ULIC"), new XText(this.ULIC)));

			if(!string.IsNullOrEmpty(this.Province)) el.Add(new XElement(A("Wojewodztwo"), new XText(this.Province)));
			if(!string.IsNullOrEmpty(this.District)) el.Add(new XElement(A("Powiat"), new XText(this.District)));
			if(!string.IsNullOrEmpty(this.Community)) el.Add(new XElement(A("Gmina"), new XText(this.Community)));
			if(!string.IsNullOrEmpty(this.Description)) el.Add(new XElement(A("Uwagi"), new XText(this.Description)));
			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// A property is assigned only when its element exists. Calling SetXml on an instance
			// that is already filled keeps the old values for any elements missing from the input.
			if(HasElement(e, A("KodPocztowy"))) PostalCode = GetElement(e, A("KodPocztowy")).Value();
			if(HasElement(e, A("Poczta"))) Post = GetElement(e, A("Poczta")).Value();
			if(HasElement(e, A("Miejscowosc"))) City = GetElement(e, A("Miejscowosc")).Value();
			if(HasElement(e, A("Ulica"))) Street = new XAddressStreet().SetXml(GetElement(e, A("Ulica"))) as XAddressStreet;

			if(HasElement(e, A("Budynek"))) Building = GetElement(e, A("Budynek")).Value();
			if(HasElement(e, A("Lokal"))) Appartment = GetElement(e, A("Lokal")).Value();
			if(HasElement(e, A("SkrytkaPocztowa"))) POBox = GetElement(e, A("SkrytkaPocztowa")).Value();
			if(HasElement(e, A("Kraj"))) Country = GetElement(e, A("Kraj")).Value();

			if(HasElement(e, A("TERC"))) TERC = GetElement(e, A("TERC")).Value();
			if(HasElement(e, A("SIMC"))) SIMC = GetElement(e, A("SIMC")).Value();
			if(HasElement(e, A("ULIC"))) ULIC = GetElement(e, A("ULIC")).Value();

			if(HasElement(e, A("Wojewodztwo"))) Province = GetElement(e, A("Wojewodztwo")).Value();
			if(HasElement(e, A("Powiat"))) District = GetElement(e, A("Powiat")).Value();
			if(HasElement(e, A("Gmina"))) Community = GetElement(e, A("Gmina")).Value();
			if(HasElement(e, A("Uwagi"))) Description = GetElement(e, A("Uwagi")).Value();

			return this;
		}
		#endregion

		/// <summary>
		/// A null source returns an empty address. TERC, SIMC, ULIC and Description are never set
		/// here. Community is taken from the source District, and District from the source County.
		/// </summary>
		public static XAddress Create(Services.OfficeMailboxService.Address address)
		{
			if(address != null)
				return
					new XAddress
					{
						Appartment = address.FlatNo,
						Building = address.BuildingNo,
						City = address.City,
						Community = address.District,
						Country = address.CountryCode,
						District = address.County,
						Post = address.Post,
						PostalCode = address.PostCode,
						Street = new XAddressStreet
						{
							Type = address.StreetSymbol,
							Value = address.StreetName
						},
						Province = address.Voivodeship
					};
			// Street is always created for a non-null source, so the output always contains Ulica.
			// For example, StreetName null with StreetSymbol none writes an empty Ulica element
			// with no attribute.
			return new XAddress();
		}
	}

	/// <summary>
	/// A street name plus its kind, written as one Ulica element whose text is the name and whose
	/// optional rodzajUlicy attribute is the kind.
	/// </summary>
	public sealed class XAddressStreet :
		BaseElement,
		IRequestElement
	{
		public Services.OfficeMailboxService.StreetSymbol Type { get; set; }
		public string Value { get; set; }

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			// A null Value is replaced on the instance itself, so XText always receives a string.
			// After the first call, Value reads as empty rather than null.
			if(Value == null) Value = string.Empty;

			var el = new XElement(A("Ulica"), new XText(Value));
			// The attribute is written for every street kind except none (no street symbol), so that
			// value round-trips as an element with no rodzajUlicy attribute, read back as the
			// enum's default, none.
			if(Type != Services.OfficeMailboxService.StreetSymbol.none) el.Add(new XAttribute("rodzajUlicy", Type.ToString()));
			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// An unrecognised rodzajUlicy name falls back to rondo instead of failing the whole
			// read. A missing attribute leaves Type untouched.
			if(HasAttribute(e, "rodzajUlicy"))
				try { Type = (Services.OfficeMailboxService.StreetSymbol)TypeExtensions.GetEnumByName(typeof(Services.OfficeMailboxService.StreetSymbol), GetAttribute(e, "rodzajUlicy").Value(Services.OfficeMailboxService.StreetSymbol.rondo.ToString())); }
				catch { Type = Services.OfficeMailboxService.StreetSymbol.rondo; }
			
			// e.Value is the concatenated text of the whole element, so any nested text would also
			// end up in the street name.
			Value = e.Value;
			return this;
		}
		#endregion
	}

	/// <summary>
	/// Contact details kept as one list per kind. Each entry becomes its own child element, so a
	/// kind may repeat any number of times.
	/// </summary>
	public sealed class XContact :
		BaseElement,
		IRequestElement
	{
		public List<string> Phone {get; set;}
		public List<string> Fax {get; set;}
		public List<string> Email {get; set;}
		public List<string> URI {get; set;}
		public List<string> Other {get; set;}


		#region Initialize
		/// <summary>
		/// Every list exists from construction onward, so GetXml and Add can use them without null
		/// checks.
		/// </summary>
		public XContact()
		{
			Initialize();
		}

		private void Initialize()
		{
			this.Phone = new List<string>();
			this.Fax = new List<string>();
			this.Email = new List<string>();
			this.URI = new List<string>();
			this.Other = new List<string>();
		}
		#endregion

		#region Add
		/// <summary>
		/// The value goes to the list matching its type. A ContactType not matched by any case is
		/// dropped without error. The method returns this, so calls can be chained, e.g. Add(Email,
		/// "a").Add(Fax, "b").
		/// </summary>
		public XContact Add(Services.OfficeMailboxService.ContactType type, string value)
		{
			switch(type)
			{
				case Services.OfficeMailboxService.ContactType.Email: 
					this.Email.Add(value);
					break;
				case Services.OfficeMailboxService.ContactType.PhoneNumber: 
					this.Phone.Add(value);
					break;
				case Services.OfficeMailboxService.ContactType.Fax: 
					this.Fax.Add(value);
					break;
				case Services.OfficeMailboxService.ContactType.Uri: 
					this.URI.Add(value);
					break;
				case Services.OfficeMailboxService.ContactType.Other: 
					this.Other.Add(value);
					break;
			}

			return this;
		}

		#endregion


		#region IRequestElement
		/// <summary>
		/// The result holds at most one entry. A null contact gives an empty instance, which still
		/// writes a Kontakt element with no children.
		/// </summary>
		internal static XContact Create(Services.OfficeMailboxService.Contact contact)
		{
			var ret = new XContact();
			if(contact != null) ret.Add(contact.ContactType, contact.ContactData);

			return ret;
		}

		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			var el = new XElement(A("Kontakt"));
			// Output is grouped by kind in the fixed order Telefon, Faks, Email, URIKontakt,
			// InnyKontakt, so the order across kinds is lost. Add(Email, "a") then
			// Add(PhoneNumber, "1") writes Telefon 1 before Email a. Order within a single kind is
			// kept.
			foreach(string c in this.Phone) {el.Add(new XElement(A("Telefon"), new XText(c)));}
			foreach(string c in this.Fax) {el.Add(new XElement(A("Faks"), new XText(c)));}
			foreach(string c in this.Email) {el.Add(new XElement(A("Email"), new XText(c)));}
			foreach(string c in this.URI) {el.Add(new XElement(A("URIKontakt"), new XText(c)));}
			foreach(string c in this.Other) {el.Add(new XElement(A("InnyKontakt"), new XText(c)));}

			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// Every list is replaced first, so reading into a used instance does not append to its
			// old entries.
			Initialize();
			foreach(XElement X in e.Elements(A("Telefon"))) {Phone.Add(X.Value);}
			foreach(XElement X in e.Elements(A("Faks"))) {Fax.Add(X.Value);}
			foreach(XElement X in e.Elements(A("Email"))) {Email.Add(X.Value);}
			foreach(XElement X in e.Elements(A("URIKontakt"))) {URI.Add(X.Value);}
			foreach(XElement X in e.Elements(A("InnyKontakt"))) {Other.Add(X.Value);}
			return this;
		}
		#endregion
	}

	public sealed class XCreators :
		BaseElement,
		IRequestElement
	{
		/// <summary>
		/// The setter is private, so callers add creators only through Add, which returns this for
		/// chaining.
		/// </summary>
		public List<XCreator> Creator {get; private set;}

		public XCreators()
		{
			Creator = new List<XCreator>();
		}

		public XCreators Add(XCreator c)
		{
			this.Creator.Add(c);
			return this;
		}

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			// An empty list throws before any element is built, so at least one creator must be
			// added before writing.
			if(Creator.Count == 0) throw new Exception("Nie wskazano żadnego twórcy!");
			var el = new XElement(M("Tworcy"));
			foreach(var c in Creator)
			{
				el.Add(c.GetXml());
			}
			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			Creator = new List<XCreator>();
			// Every child element is parsed as a creator, whatever its name.
			foreach(var c in e.Elements())
			{
				Creator.Add(new XCreator().SetXml(c) as XCreator);
			}
			return this;
		}
		#endregion
	}

	public sealed class XCreator :
		BaseElement,
		IRequestElement
	{
		/// <summary>
		/// Function and Entity are both required by GetXml.
		/// </summary>
		public string Function {get; set;}
		public XEntity   Entity {get; set;}

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			// Only null is rejected. An empty Function string passes and is written as an empty
			// Funkcja element.
			if(this.Function == null) throw new Exception("Nie wskazano funkcji twórcy!");
			if(this.Entity == null) throw new Exception("Nie wskazano podmiotu twórcy!");
			var el = new XElement(
				M("Tworca"),
				new XElement(M("Funkcja"), new XText(this.Function)),
				this.Entity.GetXml()
				);

			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// A missing Funkcja or Podmiot leaves the property null, so a creator read from such
			// input throws on its next GetXml.
			if(HasElement(e, M("Funkcja"))) Function = GetElement(e, M("Funkcja")).Value();
			if(HasElement(e, M("Podmiot"))) Entity = new XEntity().SetXml(GetElement(e, M("Podmiot"))) as XEntity;
			return this;
		}
		#endregion
	}

	public sealed class XDate :
		BaseElement,
		IRequestElement
	{
		/// <summary>
		/// Type is always written as the typDaty attribute. An instance whose Type was never set
		/// writes the enum's default member name.
		/// </summary>
		public XDateType  Type    { get; set; }
		public string  TypeEx  { get; set; }
		public IXDate Value { get; set; }

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			var el = new XElement(M("Data"));
			el.Add(new XAttribute("typDaty", Type.ToString()));
			if(!string.IsNullOrEmpty(this.TypeEx)) el.Add(new XAttribute("typDatyUzupelnienie", this.TypeEx));
			// Value must be set before writing. The chosen IXDate decides whether Czas, or Od and
			// Do, are placed directly inside Data.
			el.Add(this.Value.GetXml());
			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// A name that cannot be resolved becomes inna. A missing attribute leaves Type at its
			// current value.
			if(HasAttribute(e, "typDaty"))
				try { Type = (XDateType)TypeExtensions.GetEnumByName(typeof(XDateType), GetAttribute(e, "typDaty").Value(XDateType.inna.ToString())); }
				catch { Type = XDateType.inna;}

			if(HasAttribute(e, "typDatyUzupelnienie")) TypeEx = GetAttribute(e, "typDatyUzupelnienie").Value();

			// A Czas child selects a single time. Otherwise the Od and Do children of this same
			// Data element form a range, which matches XDateTimeRange.GetXml writing both without
			// a wrapper.
			if(HasElement(e, M("Czas")))
				Value = new XDateTime().SetXml(GetElement(e, M("Czas"))) as XDateTime;
			else
				Value = new XDateTimeRange { From = GetElement(e, M("Od")).Value(), To = GetElement(e, M("Do")).Value() };

			return this;
		}
		#endregion
	}

	public class XDateTime :
		BaseElement,
		IXDate,
		IRequestElement
	{
		public string Value { get; set; }

		#region IXDate

		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			// The text is written as given, with no format check, and returned as a one-element
			// sequence.
			L.Add(new XElement(M("Czas"), new XText(Value)));
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// e is the Czas element itself, as passed by XDate.SetXml, so its text becomes Value.
			Value = e.Value;
			return this;
		}
		#endregion
	}


	public class XDateTimeRange :
		BaseElement,
		IXDate,
		IRequestElement
	{
		public string From { get; set; }
		public string To { get; set; }

		#region IXDate

		/// <summary>
		/// Returns two sibling elements and no wrapper, so the caller's element becomes their
		/// parent. XDate adds them straight into Data.
		/// </summary>
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			L.Add(new XElement(M("Od"), new XText(From)));
			L.Add(new XElement(M("Do"), new XText(To)));
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// Expects the element that contains Od and Do, not either child. A missing child
			// leaves its property unchanged.
			if(HasElement(e, M("Od"))) From = GetElement(e, M("Od")).Value();
			if(HasElement(e, M("Do"))) To = GetElement(e, M("Do")).Value();
			return this;
		}
		#endregion
	}

	public class XDocumentDescription :
		BaseElement,
		IRequestElement
	{
		/// <summary>
		/// Every part is a list, and each list entry becomes its own child of the OpisDokumentu
		/// element.
		/// </summary>
		public List<string>              CID                { get; set; }
		public List<XDate>               Date               { get; private set; }
		public List<XIdentifier>         Identifier         { get; private set; }
		public List<XAccess>             Access             { get; private set; }
		public List<XGroup>              Group              { get; private set; }
		public List<XStatus>             Status             { get; private set; }
		public List<XDocumentKind>       DocumentKind       { get; private set; }
		public List<XRelation>           Relation           { get; private set; }
		public List<XLanguage>           Language           { get; private set; }
		public List<XQualification>      Qualification      { get; private set; }
		public List<string>              DocumentDescription { get; private set; }
		public List<string>              DocumentPermission  { get; private set; }

		public XDocumentDescription()
		{
			Initialize();
		}

		private void Initialize()
		{
			this.Date = new List<XDate>();
			this.CID = new List<string>();
			this.Identifier = new List<XIdentifier>();
			this.Access = new List<XAccess>();
			this.Group = new List<XGroup>();
			this.Status = new List<XStatus>();
			this.DocumentKind = new List<XDocumentKind>();
			this.Relation = new List<XRelation>();
			this.Language = new List<XLanguage>();
			this.Qualification = new List<XQualification>();
			this.DocumentDescription = new List<string>();
			this.DocumentPermission = new List<string>();
		}

		#region Metoda tymczasowa
		/// <summary>
		/// Each argument adds at most one entry. A null argument adds nothing, and cid is also
		/// skipped when empty, while an empty description or permission is kept. For example, cid
		/// "" and description "" give no CID and one empty OpisDokumentu child.
		/// </summary>
		public XDocumentDescription(
			String cid,
			XDate date,
			XIdentifier identifier,
			XAccess access,
			XGroup group,
			XStatus status,
			XDocumentKind kind,
			XRelation relation,
			XLanguage language,
			XQualification qualification,
			string description,
			String permission) : this()
		{
			if(!string.IsNullOrEmpty(cid)) CID.Add(cid);
			if(date != null) Date.Add(date);
			if(identifier != null) Identifier.Add(identifier);
			if(access != null) Access.Add(access);
			if(group != null) Group.Add(group);
			if(status != null) Status.Add(status);
			if(kind != null) DocumentKind.Add(kind);
			if(relation != null) Relation.Add(relation);
			if(language != null) Language.Add(language);
			if(qualification != null) Qualification.Add(qualification);
			if(description != null) DocumentDescription.Add(description);
			if(permission != null) DocumentPermission.Add(permission);

		}
		#endregion

		#region IRequestElement
		/// <summary>
		/// Children are grouped by list in a fixed order, starting with CID and ending with
		/// permissions, so the order set on the object is not mixed across lists.
		/// </summary>
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			var el = new XElement(W("OpisDokumentu"));
			foreach(var x in CID) {el.Add(new XElement(S("CID"), new XText(x)));}
			foreach(var x in Date) {el.Add(x.GetXml());}
			foreach(var x in Identifier) {el.Add(x.GetXml());}
			foreach(var x in Access) {el.Add(x.GetXml());}
			foreach(var x in Group) {el.Add(x.GetXml());}
			foreach(var x in Status) {el.Add(x.GetXml());}
			foreach(var x in DocumentKind) {el.Add(x.GetXml());}
			foreach(var x in Relation) {el.Add(x.GetXml());}
			foreach(var x in Language) {el.Add(x.GetXml());}
			foreach(var x in Qualification) {el.Add(x.GetXml());}
			// Description strings are written as OpisDokumentu children inside the outer
			// OpisDokumentu element.
			foreach(var x in DocumentDescription) {el.Add(new XElement(M("OpisDokumentu"), new XText(x)));}
			foreach(var x in DocumentPermission) {el.Add(new XElement(M("Uprawnienia"), new XText(x)));}
			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// All lists are reset first, so SetXml replaces the content instead of merging it with
			// earlier entries.
			Initialize();

			foreach(var x in e.Elements(S("CID"))) {CID.Add(x.Value);}
			// Each matching child is parsed by a fresh instance of its part type, and the cast
			// result is appended.
			foreach(var x in e.Elements(M("Data"))) {Date.Add(new XDate().SetXml(x) as XDate);}
			foreach(var x in e.Elements(M("Identyfikator"))) {Identifier.Add(new XIdentifier().SetXml(x) as XIdentifier);}
			foreach(var x in e.Elements(M("Dostep"))) {Access.Add(new XAccess().SetXml(x) as XAccess);}
			foreach(var x in e.Elements(M("Grupowanie"))) {Group.Add(new XGroup().SetXml(x) as XGroup);}
			foreach(var x in e.Elements(M("Status"))) {Status.Add(new XStatus().SetXml(x) as XStatus);}
			foreach(var x in e.Elements(M("RodzajDokumentu"))) {DocumentKind.Add(new XDocumentKind().SetXml(x) as XDocumentKind);}
			foreach(var x in e.Elements(M("Relacja"))) {Relation.Add(new XRelation().SetXml(x) as XRelation);}
			foreach(var x in e.Elements(M("Jezyk"))) {Language.Add(new XLanguage().SetXml(x) as XLanguage);}
			foreach(var x in e.Elements(M("Kwalifikacja"))) {Qualification.Add(new XQualification().SetXml(x) as XQualification);}
			foreach(var x in e.Elements(M("OpisDokumentu"))) {DocumentDescription.Add(x.Value);}
			foreach(var x in e.Elements(M("Uprawnienia"))) {DocumentPermission.Add(x.Value);}

			return this;
		}
		#endregion
	}

	public sealed class XDocumentKind:
		BaseElement,
		IRequestElement
	{
		public XDocumentKindCategory  Category     { get; set; }
		public String         CategoryKind { get; set; }

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			// Category is always written by name, including the enum default when it was never
			// set. RodzajKategorii is added only when CategoryKind is non-empty.
			var el = new XElement(
				M("RodzajDokumentu"),
				new XElement(M("Kategoria"), new XText(this.Category.ToString()))
				);

			if(!string.IsNullOrEmpty(CategoryKind))  el.Add(new XElement(M("RodzajKategorii"), new XText(this.CategoryKind)));
			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			// A name that cannot be resolved becomes tekst. A missing Kategoria leaves Category at
			// its current value.
			if(HasElement(e, M("Kategoria")))
				try { Category = (XDocumentKindCategory)TypeExtensions.GetEnumByName(typeof(XDocumentKindCategory), GetElement(e, M("Kategoria")).Value()); }
				catch { Category = XDocumentKindCategory.tekst; }

			if(HasElement(e, M("RodzajKategorii"))) CategoryKind = GetElement(e, M("RodzajKategorii")).Value();

			return this;
		}
		#endregion
	}

	public sealed class XEmployee :
		BaseElement,
		IRequestElement
	{
		public XPersonId        Id        { get; set; }
		public string           FirstName { get; set; }
		/// <summary>
		/// A person may have several surnames, each tagged with a segment. The setter is internal,
		/// so outside code adds them through AddSurName.
		/// </summary>
		public List<XPersonSurname> Surname   { get; internal set; }
		public XContact         Contact   { get; set; }
		public string           Function  { get; set; }

		#region Initialize
		public XEmployee()
		{
			Surname = new List<XPersonSurname>();
		}

		#endregion

		#region Add
		public XEmployee AddSurName(string surname)
		{
			// A surname added without a segment is stored as pierwszy.
			return AddSurName(surname, XSurnameSegment.pierwszy);
		}

		public XEmployee AddSurName(string surname, XSurnameSegment segment)
		{
			Surname.Add(
				new XPersonSurname
				{
					Segment = segment,
					Value = surname
				});
			return this;
		}
		#endregion

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			// Children follow the order Id, Imie, each surname, Kontakt, Funkcja, and unset parts
			// are left out.
			var el = new XElement(I("Pracownik"));
			if(Id != null) {el.Add(Id.GetXml());}
			if(!string.IsNullOrEmpty(FirstName))  el.Add(new XElement(O("Imie"), new XText(this.FirstName)));
			foreach(var x in this.Surname) {el.Add(x.GetXml());}
			if(this.Contact != null) {el.Add(this.Contact.GetXml());}
			if(!string.IsNullOrEmpty(Function))  el.Add(new XElement(I("Funkcja"), new XText(this.Function)));

			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			if(HasElement(e, O("IdOsoby"))) Id = new XPersonId().SetXml(GetElement(e, O("IdOsoby"))) as XPersonId;
			if(HasElement(e, O("Imie"))) FirstName = GetElement(e, O("Imie")).Value();

			// Surnames are rebuilt from scratch, while the other properties keep their old values
			// when their elements are absent.
			Surname = new List<XPersonSurname>();
			foreach(var X in e.Elements(O("Nazwisko"))) {Surname.Add(new XPersonSurname().SetXml(X) as XPersonSurname);}

			// Kontakt is looked up under the same name XContact.GetXml writes, so a contact
			// written by this class reads back here.
			if(HasElement(e, A("Kontakt"))) Contact = new XContact().SetXml(GetElement(e, A("Kontakt"))) as XContact;

			if(HasElement(e, I("Funkcja"))) Function = GetElement(e, I("Funkcja")).Value();

			return this;
		}
		#endregion
	}

	public class XEntity :
		BaseElement,
		IRequestElement
	{
		public string Type { get; set; }
		public IEntity Value { get; set; }

		#region IRequestElement
		public IEnumerable<XElement> GetXml()
		{
			InitInternalList();
			var el = new XElement(M("Podmiot"));
			// typPodmiotu is written only when Type is non-empty, and the entity body only when
			// Value is set. An empty Podmiot element is therefore possible.
			if(!string.IsNullOrEmpty(Type)) el.Add(new XAttribute("typPodmiotu", this.Type));
			if(Value != null)  el.Add(this.Value.GetXml());
			L.Add(el);
			return L;
		}

		public BaseElement SetXml(XElement e)
		{
			if(HasAttribute(e, "typPodmiotu")) Type = GetAttribute(e, "typPodmiotu").Value();

			// When both Instytucja and Osoba are present, Osoba wins because it is assigned
			// second. When neither is present, Value keeps its previous content.
			if(HasElement(e, I("Instytucja"))) Value = new XInstitution().SetXml(GetElement(e, I("Instytucja"))) as XInstitution;
			if(HasElement(e, O("Osoba"))) Value = new XPerson().SetXml(GetElement(e, O("Osoba"))) as XPerson;

			return this;
		}
		#endregion
	}
}
