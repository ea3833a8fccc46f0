namespace VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService
{
	/// <summary>
	/// OrganizationalStructureServiceClient
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public class OrganizationalStructureServiceClient : System.ServiceModel.ClientBase<IOrganizationalStructureService>, IOrganizationalStructureService
	{
		/// <summary>
		/// OrganizationalStructureServiceClient
		/// </summary>
		public OrganizationalStructureServiceClient() : 
				base()
		{
		}
		
		/// <summary>
		/// OrganizationalStructureServiceClient
		/// </summary>
		public OrganizationalStructureServiceClient(string endpointConfigurationName) : 
				base(endpointConfigurationName)
		{
		}
		
		/// <summary>
		/// OrganizationalStructureServiceClient
		/// </summary>
		public OrganizationalStructureServiceClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress)
		{
		}
		
		/// <summary>
		/// OrganizationalStructureServiceClient
		/// </summary>
		public OrganizationalStructureServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress)
		{
		}
		
		/// <summary>
		/// OrganizationalStructureServiceClient
		/// </summary>
		public OrganizationalStructureServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress)
		{
		}
		
		/// <summary>
		/// GetTree
		/// </summary>
		public VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview[] GetTree(System.Guid token, System.Nullable<System.DateTime> date)
		{
			return base.Channel.GetTree(token, date);
		}
		
		/// <summary>
		/// CreateCell
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> CreateCell(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Cell cell, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateCell(token, cell, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateCell
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateCell(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Cell cell, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdateCell(token, cell, validFrom, validTo);
		}
		
		/// <summary>
		/// GetCell
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Cell> GetCell(System.Guid token, int id)
		{
			return base.Channel.GetCell(token, id);
		}
		
		/// <summary>
		/// CreatePosition
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> CreatePosition(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Position position, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreatePosition(token, position, treeElementPreview);
		}
		
		/// <summary>
		/// UpdatePosition
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdatePosition(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Position position, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdatePosition(token, position, validFrom, validTo);
		}
		
		/// <summary>
		/// GetPosition
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Position> GetPosition(System.Guid token, int id)
		{
			return base.Channel.GetPosition(token, id);
		}
		
		/// <summary>
		/// CreateExternalInstitution
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview[]> CreateExternalInstitution(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.ExternalInstitution externalInstitution, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateExternalInstitution(token, externalInstitution, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateExternalInstitution
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateExternalInstitution(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.ExternalInstitution externalInstitution, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdateExternalInstitution(token, externalInstitution, validFrom, validTo);
		}
		
		/// <summary>
		/// GetExternalInstitution
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.ExternalInstitution> GetExternalInstitution(System.Guid token, int id)
		{
			return base.Channel.GetExternalInstitution(token, id);
		}
		
		/// <summary>
		/// CreateUnit
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview[]> CreateUnit(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.ExternalInstitution externalInstitution, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateUnit(token, externalInstitution, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateUnit
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateUnit(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.ExternalInstitution externalInstitution, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdateUnit(token, externalInstitution, validFrom, validTo);
		}
		
		/// <summary>
		/// GetUnit
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.ExternalInstitution> GetUnit(System.Guid token, int id)
		{
			return base.Channel.GetUnit(token, id);
		}
		
		/// <summary>
		/// CreatePerson
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Person> CreatePerson(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Person person)
		{
			return base.Channel.CreatePerson(token, person);
		}
		
		/// <summary>
		/// UpdatePerson
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Person> UpdatePerson(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Person person)
		{
			return base.Channel.UpdatePerson(token, person);
		}
		
		/// <summary>
		/// DeletePerson
		/// </summary>
		public Solmeren.Common.ActionResult DeletePerson(System.Guid token, int treeElementId)
		{
			return base.Channel.DeletePerson(token, treeElementId);
		}
		
		/// <summary>
		/// GetPersons
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Person[]> GetPersons(System.Guid token)
		{
			return base.Channel.GetPersons(token);
		}
		
		/// <summary>
		/// GetPerson
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Person> GetPerson(System.Guid token, int id)
		{
			return base.Channel.GetPerson(token, id);
		}
		
		/// <summary>
		/// CreateCouncil
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview[]> CreateCouncil(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Council council, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateCouncil(token, council, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateCouncil
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateCouncil(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Council council, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdateCouncil(token, council, validFrom, validTo);
		}
		
		/// <summary>
		/// GetCouncil
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.Council> GetCouncil(System.Guid token, int id)
		{
			return base.Channel.GetCouncil(token, id);
		}
		
		/// <summary>
		/// CreateCommission
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> CreateCommission(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription entity, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateCommission(token, entity, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateCommission
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateCommission(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdateCommission(token, entity, validFrom, validTo);
		}
		
		/// <summary>
		/// GetCommission
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription> GetCommission(System.Guid token, int id)
		{
			return base.Channel.GetCommission(token, id);
		}
		
		/// <summary>
		/// CreateUnion
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> CreateUnion(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription entity, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateUnion(token, entity, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateUnion
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateUnion(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdateUnion(token, entity, validFrom, validTo);
		}
		
		/// <summary>
		/// GetUnion
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription> GetUnion(System.Guid token, int id)
		{
			return base.Channel.GetUnion(token, id);
		}
		
		/// <summary>
		/// CreateCouncilBody
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> CreateCouncilBody(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription entity, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateCouncilBody(token, entity, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateCouncilBody
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateCouncilBody(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.UpdateCouncilBody(token, entity, validFrom, validTo);
		}
		
		/// <summary>
		/// GetCouncilBody
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CommonDescription> GetCouncilBody(System.Guid token, int id)
		{
			return base.Channel.GetCouncilBody(token, id);
		}
		
		/// <summary>
		/// DeleteTreeElement
		/// </summary>
		public Solmeren.Common.ActionResult DeleteTreeElement(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.DeleteTreeElement(token, treeElementPreview);
		}
		
		/// <summary>
		/// CreateTreeElement
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> CreateTreeElement(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateTreeElement(token, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateTreeElement
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateTreeElement(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.UpdateTreeElement(token, treeElementPreview);
		}
		
		/// <summary>
		/// DeleteTreeElementPerson
		/// </summary>
		public Solmeren.Common.ActionResult DeleteTreeElementPerson(System.Guid token, int treeElementId)
		{
			return base.Channel.DeleteTreeElementPerson(token, treeElementId);
		}
		
		/// <summary>
		/// CreateCouncillor
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> CreateCouncillor(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CouncillorPreview councillor, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview treeElementPreview)
		{
			return base.Channel.CreateCouncillor(token, councillor, treeElementPreview);
		}
		
		/// <summary>
		/// UpdateCouncillor
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview> UpdateCouncillor(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CouncillorPreview councillor)
		{
			return base.Channel.UpdateCouncillor(token, councillor);
		}
		
		/// <summary>
		/// GetCouncillor
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CouncillorPreview> GetCouncillor(System.Guid token, int id)
		{
			return base.Channel.GetCouncillor(token, id);
		}
		
		/// <summary>
		/// GetCouncillors
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.CouncillorPreview[]> GetCouncillors(System.Guid token, int councilId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo)
		{
			return base.Channel.GetCouncillors(token, councilId, validFrom, validTo);
		}
		
		/// <summary>
		/// DeleteCouncillor
		/// </summary>
		public Solmeren.Common.ActionResult DeleteCouncillor(System.Guid token, int id)
		{
			return base.Channel.DeleteCouncillor(token, id);
		}
		
		/// <summary>
		/// GetTreeElementsByPerson
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview[]> GetTreeElementsByPerson(System.Guid token, int personId, System.Nullable<System.DateTime> date)
		{
			return base.Channel.GetTreeElementsByPerson(token, personId, date);
		}
		
		/// <summary>
		/// GetTreeElementsByCouncillor
		/// </summary>
		public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService.TreeElementPreview[]> GetTreeElementsByCouncillor(System.Guid token, int councillorId, System.Nullable<System.DateTime> date)
		{
			return base.Channel.GetTreeElementsByCouncillor(token, councillorId, date);
		}
	}
}
