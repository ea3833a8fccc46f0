namespace VELVENEX.Editor.Services.UPE.MigrationService
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// SOAP client of the journal-migration service, with the one operation MigrationServiceProxy calls
    /// (the act published at a journal position); the contract's other operations and their types are
    /// in MigrationServiceSoap.cs, left out.
    /// </summary>
    public class MigrationServiceSoapClient : ClientBase<MigrationServiceSoapClient.ILegalActMetricSoap>
    {
        [ServiceContract(Namespace = "http://solmeren-galdavia.com/ejournal/Galdavel/", ConfigurationName = "UPE.MigrationService.MigrationServiceSoap")]
        public interface ILegalActMetricSoap
        {
            [OperationContract(Action = "http://solmeren-galdavia.com/ejournal/Galdavel/GetLegalActMetric", ReplyAction = "*")]
            [XmlSerializerFormat(SupportFaults = true)]
            LegalActMark GetLegalActMetric(string symbol, int year, int journalNumber, int position, string clientName, string password);
        }

        public MigrationServiceSoapClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public LegalActMark GetLegalActMetric(string symbol, int year, int journalNumber, int position, string clientName, string password)
        {
            return Channel.GetLegalActMetric(symbol, year, journalNumber, position, clientName, password);
        }
    }
}
