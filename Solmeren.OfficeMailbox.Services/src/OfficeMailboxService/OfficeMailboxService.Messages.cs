// Message contracts of the office-mailbox SOAP service (ePocztaV4Service, document/literal, wrapped)
// that UPEv4WebServiceSoapClient sends and reads; written for this project from that client.
#pragma warning disable 1591

namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Holds the XML namespace shared by every message body member and data contract below, so
    /// operation elements and their child elements are all qualified by it; changing the value
    /// renames every element the client sends and expects.
    /// </summary>
    internal static class ServiceNamespace {
        internal const string Value = "http://mailbox.example/ePocztaV4Service";
    }

    [MessageContract(IsWrapped=false)]
    public partial class StartNewSessionRequest {
        /// <summary>
        /// IsWrapped=false adds no element of its own, so this member's Name becomes the root
        /// element of the SOAP body, the operation name; every request and response below repeats
        /// this one-member pattern.
        /// </summary>
        [MessageBodyMember(Name="StartNewSession", Namespace=ServiceNamespace.Value, Order=0)]
        public StartNewSessionRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class StartNewSessionRequestBody {
        /// <summary>
        /// EmitDefaultValue=false leaves a null string out of the XML entirely instead of writing
        /// an empty or nil element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string databaseName;
        /// <summary>
        /// No Name is given, so the field name itself is the element name; renaming a field such as
        /// login changes the message, and the value no longer reaches the matching element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string login;
        /// <summary>
        /// Order fixes the sequence databaseName, login, password; the serializer writes and reads
        /// elements in this sequence, so a new member needs an Order that keeps the existing
        /// positions.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string password;
    }

    [MessageContract(IsWrapped=false)]
    public partial class StartNewSessionResponse {
        /// <summary>
        /// Responses use the operation name with Response appended as their root element, each
        /// holding at most one result member.
        /// </summary>
        [MessageBodyMember(Name="StartNewSessionResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public StartNewSessionResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class StartNewSessionResponseBody {
        /// <summary>
        /// The result field follows the operation-name-plus-Result convention; if the response
        /// lacks that element, StartNewSessionResult stays null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession StartNewSessionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class EndSessionRequest {
        [MessageBodyMember(Name="EndSession", Namespace=ServiceNamespace.Value, Order=0)]
        public EndSessionRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class EndSessionRequestBody {
        /// <summary>
        /// This body calls its member session, while most session-bound bodies use sessionHandle;
        /// because element names come from field names, each must keep the spelling its operation
        /// uses.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession session;
    }

    [MessageContract(IsWrapped=false)]
    public partial class EndSessionResponse {
        /// <summary>
        /// The body type declares no members, so the response is just an empty element and the call
        /// returns no data; the other Update responses below follow the same shape.
        /// </summary>
        [MessageBodyMember(Name="EndSessionResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public EndSessionResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class EndSessionResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionLogoRequest {
        [MessageBodyMember(Name="UpdateInstitutionLogo", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionLogoRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionLogoRequestBody {
        /// <summary>
        /// Carries the same SPSession type that StartNewSession returns; session-bound calls put it
        /// first, at Order 0.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// A null array is omitted, while an empty array is not a default value and is written as
        /// an empty element, so the two reach the service differently.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public byte[] newLogoBytes;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionLogoResponse {
        [MessageBodyMember(Name="UpdateInstitutionLogoResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionLogoResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionLogoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionBipUrlRequest {
        [MessageBodyMember(Name="UpdateInstitutionBipUrl", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionBipUrlRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionBipUrlRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Only null counts as default here, so an empty string is still written as an empty
        /// element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string newBipUrl;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionBipUrlResponse {
        [MessageBodyMember(Name="UpdateInstitutionBipUrlResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionBipUrlResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionBipUrlResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionWwwUrlRequest {
        [MessageBodyMember(Name="UpdateInstitutionWwwUrl", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionWwwUrlRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionWwwUrlRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Same shape as the BIP update: session first, then the single new value as a string.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string newWwwUrl;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionWwwUrlResponse {
        [MessageBodyMember(Name="UpdateInstitutionWwwUrlResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionWwwUrlResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionWwwUrlResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionRequest {
        [MessageBodyMember(Name="UpdateInstitution", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionRequestBody {
        /// <summary>
        /// Authenticates with a methodPassword string rather than an SPSession, so the request
        /// carries no session; UpdateUser, GetInstitutionJournalUrl,
        /// GetInstitutionByLegislativeBody, both IsUserRegistered calls and GetInstitutionByNIP use
        /// the same scheme.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        /// <summary>
        /// A null Institution is left out of the message, like every reference member marked
        /// EmitDefaultValue=false.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public Institution institution;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionResponse {
        [MessageBodyMember(Name="UpdateInstitutionResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionDataRequest {
        [MessageBodyMember(Name="UpdateInstitutionData", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionDataRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionDataRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Same Institution payload as UpdateInstitution, but bound to a session instead of a
        /// method password.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public Institution institution;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionDataResponse {
        [MessageBodyMember(Name="UpdateInstitutionDataResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionDataResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionDataResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionGeneralAddressRequest {
        [MessageBodyMember(Name="UpdateInstitutionGeneralAddress", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionGeneralAddressRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionGeneralAddressRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// int has no EmitDefaultValue=false, so institutionId is always written; a body built
        /// without setting it sends 0 rather than omitting the element.
        /// </summary>
        [DataMember(Order=1)]
        public int institutionId;
        /// <summary>
        /// The address sits at Order 2, after the session and the institution id.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public Address generalAddress;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionGeneralAddressResponse {
        [MessageBodyMember(Name="UpdateInstitutionGeneralAddressResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionGeneralAddressResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionGeneralAddressResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionForLegislatorRequest {
        [MessageBodyMember(Name="UpdateInstitutionForLegislator", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionForLegislatorRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionForLegislatorRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public Institution institution;
        /// <summary>
        /// These bool flags lack EmitDefaultValue=false, so all seven are always sent; a body built
        /// without setting them sends every flag as false.
        /// </summary>
        [DataMember(Order=2)]
        public bool updateAddress;
        [DataMember(Order=3)]
        public bool updateContacts;
        [DataMember(Order=4)]
        public bool updateRegon;
        [DataMember(Order=5)]
        public bool updateNip;
        [DataMember(Order=6)]
        public bool updateInstitutionName;
        [DataMember(Order=7)]
        public bool updateLogo;
        /// <summary>
        /// updateBip is the last member at Order 8; a flag appended after it would take Order 9, so
        /// existing positions stay unchanged.
        /// </summary>
        [DataMember(Order=8)]
        public bool updateBip;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateInstitutionForLegislatorResponse {
        [MessageBodyMember(Name="UpdateInstitutionForLegislatorResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateInstitutionForLegislatorResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateInstitutionForLegislatorResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateUserRequest {
        [MessageBodyMember(Name="UpdateUser", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateUserRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateUserRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        /// <summary>
        /// The User object follows the method password; it is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public User user;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateUserResponse {
        [MessageBodyMember(Name="UpdateUserResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public UpdateUserResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class UpdateUserResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionJournalUrlRequest {
        [MessageBodyMember(Name="GetInstitutionJournalUrl", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionJournalUrlRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionJournalUrlRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        /// <summary>
        /// Always written, so an unset id goes out as 0.
        /// </summary>
        [DataMember(Order=1)]
        public int institutionId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionJournalUrlResponse {
        [MessageBodyMember(Name="GetInstitutionJournalUrlResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionJournalUrlResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionJournalUrlResponseBody {
        /// <summary>
        /// A missing result element leaves this null rather than an empty string, so callers have
        /// to handle null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string GetInstitutionJournalUrlResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionByIdRequest {
        [MessageBodyMember(Name="GetInstitutionById", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionByIdRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionByIdRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Session plus an always-written int id, the same request shape as GetInstitutionBodies.
        /// </summary>
        [DataMember(Order=1)]
        public int institutionId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionByIdResponse {
        [MessageBodyMember(Name="GetInstitutionByIdResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionByIdResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionByIdResponseBody {
        /// <summary>
        /// Null when the response has no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Institution GetInstitutionByIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDefaultReceiverRequest {
        [MessageBodyMember(Name="GetDefaultReceiver", Namespace=ServiceNamespace.Value, Order=0)]
        public GetDefaultReceiverRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetDefaultReceiverRequestBody {
        /// <summary>
        /// The request carries nothing but the session, as with GetTruncatedInstitutions,
        /// GetTruncatedUsers, GetEntityOutgoingIssuesPages, CreateEmptyIssue and
        /// GetReceiverInstitutions.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDefaultReceiverResponse {
        [MessageBodyMember(Name="GetDefaultReceiverResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetDefaultReceiverResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetDefaultReceiverResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Institution GetDefaultReceiverResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetTruncatedInstitutionsRequest {
        [MessageBodyMember(Name="GetTruncatedInstitutions", Namespace=ServiceNamespace.Value, Order=0)]
        public GetTruncatedInstitutionsRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetTruncatedInstitutionsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetTruncatedInstitutionsResponse {
        [MessageBodyMember(Name="GetTruncatedInstitutionsResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetTruncatedInstitutionsResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetTruncatedInstitutionsResponseBody {
        /// <summary>
        /// Array results are read as a sequence of child elements; when the element is missing the
        /// array stays null rather than empty, so callers must handle null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Institution[] GetTruncatedInstitutionsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class FindInstitutionsByNameRequest {
        [MessageBodyMember(Name="FindInstitutionsByName", Namespace=ServiceNamespace.Value, Order=0)]
        public FindInstitutionsByNameRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class FindInstitutionsByNameRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// A null name is not sent at all, while an empty string is sent as an empty element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string name;
    }

    [MessageContract(IsWrapped=false)]
    public partial class FindInstitutionsByNameResponse {
        [MessageBodyMember(Name="FindInstitutionsByNameResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public FindInstitutionsByNameResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class FindInstitutionsByNameResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Institution[] FindInstitutionsByNameResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetTruncatedUsersRequest {
        [MessageBodyMember(Name="GetTruncatedUsers", Namespace=ServiceNamespace.Value, Order=0)]
        public GetTruncatedUsersRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetTruncatedUsersRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetTruncatedUsersResponse {
        [MessageBodyMember(Name="GetTruncatedUsersResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetTruncatedUsersResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetTruncatedUsersResponseBody {
        /// <summary>
        /// Same null-versus-empty rule as the institution arrays.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public User[] GetTruncatedUsersResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionBodiesRequest {
        [MessageBodyMember(Name="GetInstitutionBodies", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionBodiesRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionBodiesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [DataMember(Order=1)]
        public int institutionId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionBodiesResponse {
        [MessageBodyMember(Name="GetInstitutionBodiesResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionBodiesResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionBodiesResponseBody {
        /// <summary>
        /// The element type is the data type Body, which is unrelated to the Body field that every
        /// message contract declares for its own body type.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Body[] GetInstitutionBodiesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionByLegislativeBodyRequest {
        [MessageBodyMember(Name="GetInstitutionByLegislativeBody", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionByLegislativeBodyRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionByLegislativeBodyRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string bodyNominative;
        /// <summary>
        /// Both name forms travel as separate strings in this order, and each is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string bodyDative;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionByLegislativeBodyResponse {
        [MessageBodyMember(Name="GetInstitutionByLegislativeBodyResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionByLegislativeBodyResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionByLegislativeBodyResponseBody {
        /// <summary>
        /// A single Institution, null when the response carries no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Institution GetInstitutionByLegislativeBodyResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddBodyRequest {
        [MessageBodyMember(Name="AddBody", Namespace=ServiceNamespace.Value, Order=0)]
        public AddBodyRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class AddBodyRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Here body is the lowercase field of type Body, distinct from the capitalised Body field
        /// of AddBodyRequest.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public Body body;
        /// <summary>
        /// The institution id comes after the body at Order 2 and is always written.
        /// </summary>
        [DataMember(Order=2)]
        public int institutionId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddBodyResponse {
        [MessageBodyMember(Name="AddBodyResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public AddBodyResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class AddBodyResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class IsUserRegisteredRequest {
        [MessageBodyMember(Name="IsUserRegistered", Namespace=ServiceNamespace.Value, Order=0)]
        public IsUserRegisteredRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class IsUserRegisteredRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string databaseName;
        /// <summary>
        /// This call names the user element username, whereas StartNewSession and
        /// IsUserRegisteredMd5 use login; the element names follow these field names exactly.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string username;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string userPassword;
    }

    [MessageContract(IsWrapped=false)]
    public partial class IsUserRegisteredResponse {
        [MessageBodyMember(Name="IsUserRegisteredResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public IsUserRegisteredResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class IsUserRegisteredResponseBody {
        /// <summary>
        /// bool without EmitDefaultValue=false: if the element is missing the field keeps false,
        /// which reads the same as an explicit false answer.
        /// </summary>
        [DataMember(Order=0)]
        public bool IsUserRegisteredResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class IsUserRegisteredMd5Request {
        [MessageBodyMember(Name="IsUserRegisteredMd5", Namespace=ServiceNamespace.Value, Order=0)]
        public IsUserRegisteredMd5RequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class IsUserRegisteredMd5RequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        /// <summary>
        /// Unlike IsUserRegistered, this body has no databaseName, and its members are called login
        /// and password.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string login;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string password;
    }

    [MessageContract(IsWrapped=false)]
    public partial class IsUserRegisteredMd5Response {
        [MessageBodyMember(Name="IsUserRegisteredMd5Response", Namespace=ServiceNamespace.Value, Order=0)]
        public IsUserRegisteredMd5ResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class IsUserRegisteredMd5ResponseBody {
        /// <summary>
        /// Follows the same false-when-missing rule as IsUserRegisteredResult.
        /// </summary>
        [DataMember(Order=0)]
        public bool IsUserRegisteredMd5Result;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetIssueStatusRequest {
        [MessageBodyMember(Name="SetIssueStatus", Namespace=ServiceNamespace.Value, Order=0)]
        public SetIssueStatusRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SetIssueStatusRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [DataMember(Order=1)]
        public int issueId;
        /// <summary>
        /// An IssueStatus enum value, always written because value types here never carry
        /// EmitDefaultValue=false.
        /// </summary>
        [DataMember(Order=2)]
        public IssueStatus newStatus;
        /// <summary>
        /// DateTime is always written, and its Kind decides the text: Utc values carry a Z, Local
        /// values carry an offset, and Unspecified values carry neither.
        /// </summary>
        [DataMember(Order=3)]
        public System.DateTime statusDate;
        /// <summary>
        /// An optional text that is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string description;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetIssueStatusResponse {
        [MessageBodyMember(Name="SetIssueStatusResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public SetIssueStatusResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SetIssueStatusResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesPagesRequest {
        [MessageBodyMember(Name="GetEntityOutgoingIssuesPages", Namespace=ServiceNamespace.Value, Order=0)]
        public GetEntityOutgoingIssuesPagesRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetEntityOutgoingIssuesPagesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesPagesResponse {
        [MessageBodyMember(Name="GetEntityOutgoingIssuesPagesResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetEntityOutgoingIssuesPagesResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetEntityOutgoingIssuesPagesResponseBody {
        /// <summary>
        /// The result uses the ArrayOfInt type rather than int[], so its XML layout is whatever
        /// that type declares.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ArrayOfInt GetEntityOutgoingIssuesPagesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesRequest {
        [MessageBodyMember(Name="GetEntityOutgoingIssues", Namespace=ServiceNamespace.Value, Order=0)]
        public GetEntityOutgoingIssuesRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetEntityOutgoingIssuesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// An int page number, always written; this operation returns issues one page at a time for
        /// the given pageID.
        /// </summary>
        [DataMember(Order=1)]
        public int pageID;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesResponse {
        [MessageBodyMember(Name="GetEntityOutgoingIssuesResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetEntityOutgoingIssuesResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetEntityOutgoingIssuesResponseBody {
        /// <summary>
        /// An Issue array, null when the response has no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Issue[] GetEntityOutgoingIssuesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetIssueAttachmentsRequest {
        [MessageBodyMember(Name="GetIssueAttachments", Namespace=ServiceNamespace.Value, Order=0)]
        public GetIssueAttachmentsRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetIssueAttachmentsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Spelled issueID here but issueId in other bodies; element names are case-sensitive, so
        /// each field keeps its own spelling.
        /// </summary>
        [DataMember(Order=1)]
        public int issueID;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetIssueAttachmentsResponse {
        [MessageBodyMember(Name="GetIssueAttachmentsResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetIssueAttachmentsResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetIssueAttachmentsResponseBody {
        /// <summary>
        /// Returns the same RequestAttachment type that the withdraw form's tree selection holds.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public RequestAttachment[] GetIssueAttachmentsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendPublishedJournalInfoRequest {
        [MessageBodyMember(Name="SendPublishedJournalInfo", Namespace=ServiceNamespace.Value, Order=0)]
        public SendPublishedJournalInfoRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SendPublishedJournalInfoRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession session;
        /// <summary>
        /// Session, journal info and email travel in this order; the session member is named
        /// session, as in EndSession.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public PublishedJournalInfo publishedJournalInfo;
        /// <summary>
        /// The email string is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string email;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendPublishedJournalInfoResponse {
        [MessageBodyMember(Name="SendPublishedJournalInfoResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public SendPublishedJournalInfoResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SendPublishedJournalInfoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteEmptyIssueRequest {
        [MessageBodyMember(Name="DeleteEmptyIssue", Namespace=ServiceNamespace.Value, Order=0)]
        public DeleteEmptyIssueRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class DeleteEmptyIssueRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The issue id is always written, with the same session-plus-id shape as GetIssueById.
        /// </summary>
        [DataMember(Order=1)]
        public int issueId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteEmptyIssueResponse {
        [MessageBodyMember(Name="DeleteEmptyIssueResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public DeleteEmptyIssueResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class DeleteEmptyIssueResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetupPackageTransferRequest {
        [MessageBodyMember(Name="SetupPackageTransfer", Namespace=ServiceNamespace.Value, Order=0)]
        public SetupPackageTransferRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SetupPackageTransferRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [DataMember(Order=1)]
        public int issueId;
        /// <summary>
        /// Both sizes are int, so each is bounded by int.MaxValue and is always written, even when
        /// 0.
        /// </summary>
        [DataMember(Order=2)]
        public int packageSize;
        [DataMember(Order=3)]
        public int partSize;
        /// <summary>
        /// PackageTransferMode is an enum, so it is written on every call.
        /// </summary>
        [DataMember(Order=4)]
        public PackageTransferMode transferMode;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetupPackageTransferResponse {
        [MessageBodyMember(Name="SetupPackageTransferResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public SetupPackageTransferResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SetupPackageTransferResponseBody {
        /// <summary>
        /// Returns the same PackageInfo type that SendPackagePart, GetPackagePart and
        /// ConfirmTransfer take.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public PackageInfo SetupPackageTransferResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ConfirmTransferRequest {
        [MessageBodyMember(Name="ConfirmTransfer", Namespace=ServiceNamespace.Value, Order=0)]
        public ConfirmTransferRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class ConfirmTransferRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The PackageInfo is sent back to the service under the element name package.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public PackageInfo package;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ConfirmTransferResponse {
        [MessageBodyMember(Name="ConfirmTransferResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public ConfirmTransferResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class ConfirmTransferResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendPackagePartRequest {
        [MessageBodyMember(Name="SendPackagePart", Namespace=ServiceNamespace.Value, Order=0)]
        public SendPackagePartRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SendPackagePartRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Here the PackageInfo element is named info, as in GetPackagePart, rather than package as
        /// in ConfirmTransfer.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public PackageInfo info;
        /// <summary>
        /// partId is always written, so part 0 is sent explicitly rather than left out.
        /// </summary>
        [DataMember(Order=2)]
        public int partId;
        /// <summary>
        /// Null content is omitted, while an empty byte array is written as an empty element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)]
        public byte[] content;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendPackagePartResponse {
        [MessageBodyMember(Name="SendPackagePartResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public SendPackagePartResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SendPackagePartResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPackagePartRequest {
        [MessageBodyMember(Name="GetPackagePart", Namespace=ServiceNamespace.Value, Order=0)]
        public GetPackagePartRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetPackagePartRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public PackageInfo info;
        /// <summary>
        /// The request carries the session, the package info and the part number, with no content.
        /// </summary>
        [DataMember(Order=2)]
        public int partId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPackagePartResponse {
        [MessageBodyMember(Name="GetPackagePartResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetPackagePartResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetPackagePartResponseBody {
        /// <summary>
        /// The part bytes, or null when the response has no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public byte[] GetPackagePartResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUserByIdRequest {
        [MessageBodyMember(Name="GetUserById", Namespace=ServiceNamespace.Value, Order=0)]
        public GetUserByIdRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetUserByIdRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Always written, so an unset userId is sent as 0.
        /// </summary>
        [DataMember(Order=1)]
        public int userId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUserByIdResponse {
        [MessageBodyMember(Name="GetUserByIdResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetUserByIdResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetUserByIdResponseBody {
        /// <summary>
        /// A single User, null when the response has no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public User GetUserByIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionIncomingIssuesRequest {
        [MessageBodyMember(Name="GetInstitutionIncomingIssues", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionIncomingIssuesRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionIncomingIssuesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// An IssueStatus value, always written, which selects the incoming issues the service
        /// returns.
        /// </summary>
        [DataMember(Order=1)]
        public IssueStatus statusMask;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionIncomingIssuesResponse {
        [MessageBodyMember(Name="GetInstitutionIncomingIssuesResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionIncomingIssuesResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionIncomingIssuesResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Issue[] GetInstitutionIncomingIssuesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetIssueByIdRequest {
        [MessageBodyMember(Name="GetIssueById", Namespace=ServiceNamespace.Value, Order=0)]
        public GetIssueByIdRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetIssueByIdRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [DataMember(Order=1)]
        public int issueId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetIssueByIdResponse {
        [MessageBodyMember(Name="GetIssueByIdResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetIssueByIdResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetIssueByIdResponseBody {
        /// <summary>
        /// A single Issue, null when the response has no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Issue GetIssueByIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CreateEmptyIssueRequest {
        [MessageBodyMember(Name="CreateEmptyIssue", Namespace=ServiceNamespace.Value, Order=0)]
        public CreateEmptyIssueRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class CreateEmptyIssueRequestBody {
        /// <summary>
        /// Only the session is sent; the new issue's id comes back as the result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CreateEmptyIssueResponse {
        [MessageBodyMember(Name="CreateEmptyIssueResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public CreateEmptyIssueResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class CreateEmptyIssueResponseBody {
        /// <summary>
        /// An int result always has a value: a missing element leaves it at 0, which cannot be told
        /// apart from an id of 0.
        /// </summary>
        [DataMember(Order=0)]
        public int CreateEmptyIssueResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetReceiverInstitutionsRequest {
        [MessageBodyMember(Name="GetReceiverInstitutions", Namespace=ServiceNamespace.Value, Order=0)]
        public GetReceiverInstitutionsRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetReceiverInstitutionsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetReceiverInstitutionsResponse {
        [MessageBodyMember(Name="GetReceiverInstitutionsResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetReceiverInstitutionsResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetReceiverInstitutionsResponseBody {
        /// <summary>
        /// An Institution array, null rather than empty when the response has no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Institution[] GetReceiverInstitutionsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendEmailToInstitutionsRequest {
        [MessageBodyMember(Name="SendEmailToInstitutions", Namespace=ServiceNamespace.Value, Order=0)]
        public SendEmailToInstitutionsRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SendEmailToInstitutionsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// Declared as an EmailMessage array, so despite its name it travels as an ordered sequence
        /// of EmailMessage elements, not as a keyed map.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public EmailMessage[] messageDictionary;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendEmailToInstitutionsResponse {
        [MessageBodyMember(Name="SendEmailToInstitutionsResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public SendEmailToInstitutionsResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SendEmailToInstitutionsResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionByNIPRequest {
        [MessageBodyMember(Name="GetInstitutionByNIP", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionByNIPRequestBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionByNIPRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        /// <summary>
        /// The NIP is sent as a string, so any leading zeros or separators reach the service
        /// unchanged.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string nipString;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInstitutionByNIPResponse {
        [MessageBodyMember(Name="GetInstitutionByNIPResponse", Namespace=ServiceNamespace.Value, Order=0)]
        public GetInstitutionByNIPResponseBody Body;
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class GetInstitutionByNIPResponseBody {
        /// <summary>
        /// A single Institution, null when the response has no result element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Institution GetInstitutionByNIPResult;
    }
}

#pragma warning restore 1591
