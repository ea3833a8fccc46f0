/*
 * Checks the infrastructure types: storing and validating addresses and contact data, the
 * room-number and street formatting helpers, reading the address register files into a hierarchy,
 * and the XML element base classes. StoredAddress, StoredContact, TitleElement and ActElement are
 * small subclasses that the tests create in place of those bases. Each test gets its own temporary
 * directory, created in the constructor and removed in Dispose. The register tests point the
 * reader's static TercPath and SimcPath at files written into that directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Xpo;
using Solmeren.Common.Enumerations;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Infrastructure;
using Solmeren.Infrastructure.Addresses;
using Solmeren.Infrastructure.Xml;
using Xunit;

namespace Tests.Core
{
    public class StoredAddress : Address
    {
        public StoredAddress(Session session) : base(session) { }
    }

    public class StoredContact : ContactInfo
    {
        public StoredContact(Session session) : base(session) { }
    }

    public class TitleElement : NotEmptyValueXmlElementBase
    {
        public TitleElement(string value) : base(value) { }
        public override string Name { get { return "tytul"; } }
        public override string Namespace { get { return "urn:test"; } }
    }

    public class ActElement : XmlElementBase
    {
        public TitleElement Title { get; set; }
        public override string Name { get { return "akt"; } }
        public override string Namespace { get { return null; } }
        /// <summary>
        /// Clearing first means each call rebuilds the list with just the current Title, so
        /// repeated calls never add it twice.
        /// </summary>
        protected override void SetElements() { Elements.Clear(); Elements.Add(Title); }
    }

    [Collection("Core store")]
    public class InfrastructureTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid-named folder for each test, because xUnit creates a new instance of the
        /// class for every test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "core-tests-" + Guid.NewGuid().ToString("N"));

        public InfrastructureTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Cleanup errors are swallowed so that a locked file cannot fail a test that has
            // already passed.
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void AddressIsStoredAndReadBack()
        {
            var service = new RepositoryServiceBase<Address>(new UnitOfWork());
            var address = new StoredAddress(service.Session) { StreetPrefix = StreetPrefix.Street, Street = "Długa", BuildingNumber = "5", Postcode = "31-147", Town = "Kraków" };
            service.SaveAndCommit(address);

            // Reading through a new UnitOfWork loads the address by Oid outside the saving
            // session, and the result still has the StoredAddress type.
            var read = new RepositoryServiceBase<Address>(new UnitOfWork()).GetBy(address.Oid);

            Assert.IsType<StoredAddress>(read);
            // Expected form: street prefix, street and building number, then postcode and town
            // after a comma.
            Assert.Equal("Ul. Długa 5, 31-147 Kraków", read.ToString());
        }

        [Fact]
        public void WrongPostcodeOrEmailIsRefusedAndEmptyOnesPass()
        {
            var session = new Session();
            // A postcode without its dash fails Validate, while an empty one passes.
            Assert.Throws<ValidationException>(() => new StoredAddress(session) { Postcode = "31147" }.Validate());
            new StoredAddress(session) { Postcode = "" }.Validate();

            var service = new RepositoryServiceBase<ContactInfo>(new UnitOfWork());
            // SaveAndCommit validates as well, so the malformed e-mail stops the save with that
            // exact message.
            var e = Assert.Throws<ValidationException>(() => service.SaveAndCommit(new StoredContact(service.Session) { Email = "biuro-at-gmina" }));
            Assert.Equal("Adres e-mail jest nieprawidłowy!", e.Message);
            new StoredContact(session) { Phone = "123" }.Validate();
        }

        [Fact]
        public void RoomNumberSplitsAndJoinsOnlyOneOrTwoParts()
        {
            var address = new StoredAddress(new Session());
            // A new address holds two empty parts, and RoomNumber joins them with a slash, which
            // gives just /.
            Assert.Equal(new[] { "", "" }, address.GetRoomNumber);
            Assert.Equal("/", address.RoomNumber);

            address.SetRoomNumber = new[] { "12", "3" };
            Assert.Equal("12/3", address.RoomNumber);
            address.SetRoomNumber = new[] { "1", "2", "3" };
            // A three-part value is ignored, and the earlier 12/3 stays.
            Assert.Equal("12/3", address.RoomNumber);
        }

        [Fact]
        public void FullStreetNameLeavesOutAMissingPrefix()
        {
            var address = new StoredAddress(new Session()) { Street = "Rynek", BuildingNumber = "1", RoomNumber = "4" };
            Assert.Equal("Rynek 1/4", address.FullStreetName());
            address.StreetPrefix = StreetPrefix.Alley;
            // Without a prefix the name starts at the street; with Alley it gains the Al. form.
            Assert.Equal("Al. Rynek 1/4", address.FullStreetName());
        }

        private static string Row(params string[] cols)
        {
            // Each argument is name=value split on '=', so "POW=" gives an empty column, and only
            // the text up to a second '=' becomes the value.
            return "<row>" + string.Concat(cols.Select(c => { var p = c.Split('='); return "<col name=\"" + p[0] + "\">" + p[1] + "</col>"; })) + "</row>";
        }

        [Fact]
        public void RegisterReaderBuildsTheAddressHierarchy()
        {
            // The paths are static and shared, so they must be set before the reader is built.
            AddressDataReader.TercPath = Path.Combine(dir, "TERC.xml");
            AddressDataReader.SimcPath = Path.Combine(dir, "SIMC.xml");
            File.WriteAllText(AddressDataReader.TercPath, "<teryt><catalog>"
                + Row("WOJ=12", "POW=", "GMI=", "RODZ=", "NAZWA=MAŁOPOLSKIE", "STAN_NA=2013-01-01")
                + Row("WOJ=12", "POW=61", "GMI=", "RODZ=", "NAZWA=Kraków", "STAN_NA=2013-01-01")
                + Row("WOJ=12", "POW=61", "GMI=01", "RODZ=1", "NAZWA=Kraków", "STAN_NA=2013-01-01")
                + "</catalog></teryt>");
            File.WriteAllText(AddressDataReader.SimcPath, "<teryt><catalog>"
                + Row("WOJ=12", "POW=61", "GMI=01", "RODZ_GMI=1", "RM=96", "NAZWA=Kraków", "SYM=0950463", "STAN_NA=2013-01-01")
                + "</catalog></teryt>");

            var reader = new AddressDataReader(new AddressDataFactory());
            reader.ReadData();

            var byId = reader.Addresses.ToDictionary(a => a.FullId);
            // FullId joins the codes with dots: WOJ alone, then POW and GMI, and finally SYM for
            // the row from the second file.
            Assert.Equal(new[] { "12", "12.61", "12.61.01", "12.61.01.0950463" }, byId.Keys);
            Assert.Equal(AddressesTypes.Province, byId["12"].LocationType);
            Assert.Equal(AddressesTypes.District, byId["12.61"].LocationType);
            // The SIMC row is linked as the only sub-address of the 12.61.01 entry, not just
            // listed beside it; PlaceType comes from RM and UpdateDate from STAN_NA.
            Assert.Same(byId["12.61.01.0950463"], byId["12.61.01"].SubAdresses.Single());
            Assert.Equal("96", byId["12.61.01.0950463"].PlaceType);
            Assert.Equal(new DateTime(2013, 1, 1), byId["12"].UpdateDate);
            // 12.61 has a child entry, so its deletion is refused.
            Assert.Equal("Obiekt nie może zostać usunięty, gdyż zawiera elementy podrzędne!", ((AddressData)byId["12.61"]).CanBeDeleted);
        }

        [Fact]
        public void RegisterReaderRefusesAMissingFileOrFactory()
        {
            AddressDataReader.TercPath = Path.Combine(dir, "TERC.xml");
            File.WriteAllText(AddressDataReader.TercPath, "<teryt/>");
            AddressDataReader.SimcPath = Path.Combine(dir, "brak.xml");
            // A missing SimcPath file already throws IOException in the constructor.
            Assert.Throws<IOException>(() => new AddressDataReader(new AddressDataFactory()));

            // Both paths now name the existing file, so the null factory is the only failure left.
            AddressDataReader.SimcPath = AddressDataReader.TercPath;
            var e = Assert.Throws<Exception>(() => new AddressDataReader(null));
            Assert.Equal("Nie została podana fabryka obiektu addressData!", e.Message);
        }

        [Fact]
        public void XmlElementsValidateAndReadOnlyTheirOwnName()
        {
            var act = new ActElement { Title = new TitleElement("Uchwała") };
            var xml = act.GetXml();
            // The title is written under its own namespace, while ActElement has no namespace.
            Assert.Equal("Uchwała", xml.Element(XName.Get("tytul", "urn:test")).Value);

            // An empty value throws when GetXml is called, not when the element is built.
            var e = Assert.Throws<Exception>(() => new ActElement { Title = new TitleElement("") }.GetXml());
            Assert.Equal("Wartość elementu: tytul nie może być pusta!", e.Message);

            var title = new TitleElement("stary");
            // An element with another name is ignored; one named tytul is read even though it
            // carries no namespace.
            title.SetXml(new XElement("inny", "nowy"));
            Assert.Equal("stary", title.Value);
            title.SetXml(new XElement("tytul", "nowy"));
            Assert.Equal("nowy", title.Value);
        }
    }
}
