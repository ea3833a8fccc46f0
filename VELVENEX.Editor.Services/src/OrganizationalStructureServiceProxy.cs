/*
 * Wraps one service client so that editor code can call the organisational-structure service
 * without passing the session token or handling exceptions itself. The internal constructor checks
 * the token, creates the client and registers itself as the shared instance, which callers then
 * reach through Instance. Every public method forwards its arguments to the matching client
 * operation, with the stored token always put first. Any exception thrown by the call is logged
 * through ConfigFile.LogException and turned into a returned value: an error ActionResult built
 * from the exception message, or an empty list for the tree query. Callers must therefore check
 * the result, because no exception from a service call reaches them.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Solmeren.Common;
using VELVENEX.Configuration;
using VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;

namespace VELVENEX.Editor.Services
{
    public class OrganizationalStructureServiceProxy
	{
		/// <summary>
		/// Holds the most recently constructed proxy; it stays null until the constructor has run
		/// once, and each later successful construction replaces it.
		/// </summary>
		private static OrganizationalStructureServiceProxy instance;

		/// <summary>
		/// The getter does not create anything: reading it before any proxy has been built throws a
		/// plain Exception, so the constructor must run first.
		/// </summary>
		public static OrganizationalStructureServiceProxy Instance
		{
			get
			{
				if (instance == null)
				{
					throw new Exception("Proxy powinno być zainicjowane!");
				}
				return instance;
			}
		}
		
		/// <summary>
		/// One client is created in the constructor and reused by every method for the whole life
		/// of this object; the catch blocks log and return without replacing it.
		/// </summary>
		private OrganizationalStructureServiceClient proxy;
		/// <summary>
		/// Session token sent as the first argument of every service call; after construction it is
		/// never Guid.Empty.
		/// </summary>
		private Guid token;

		/// <summary>
		/// The order matters: the token is validated before the client is created or the static
		/// instance replaced, so a rejected token leaves any earlier instance in place.
		/// </summary>
		internal OrganizationalStructureServiceProxy(Guid token)
		{
            // An empty Guid is refused with a ValidationException, so no proxy can exist with an
            // empty token.
            if (token == Guid.Empty)
            {
                throw new ValidationException("Błędny token");
            }
			proxy = new OrganizationalStructureServiceClient();

			this.token = token;

			// Registration happens last, so Instance only ever returns a proxy whose client and
			// token are both set.
			instance = this;
		}

		/// <summary>
		/// The only method here that returns a plain sequence rather than an ActionResult; the
		/// nullable date is passed through unchanged to GetTree.
		/// </summary>
		public IEnumerable<TreeElementPreview> GetOrganizationalStructureTree(DateTime? date)
		{
			try
			{
				return proxy.GetTree(token, date);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);

				// On failure the caller gets an empty list, which looks the same as a tree with no
				// elements; only the log shows that the call failed.
				return new List<TreeElementPreview>();
			}
		}

		/// <summary>
		/// Sends the new cell together with a TreeElementPreview and returns the service's result
		/// as it is; nothing here changes the arguments before they are sent.
		/// </summary>
		public ActionResult<TreeElementPreview> CreateCell(Cell cell, TreeElementPreview treeElementPreview)
		{
			try
		{
				return proxy.CreateCell(token, cell, treeElementPreview);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
			    
                // The error result carries only e.Message; the exception's type and stack trace
                // are only kept in the log written just above.
                return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        /// <summary>
        /// Both validity bounds are nullable and are forwarded as given, so any meaning of a
        /// missing bound is decided by the service.
        /// </summary>
        public ActionResult<TreeElementPreview> UpdateCell(Cell cell, DateTime? validFrom, DateTime? validTo)
		{
			try
			{
				return proxy.UpdateCell(token, cell, validFrom, validTo);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);

			    return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        /// <summary>
        /// For example, GetCell(5) sends (token, 5); if that call throws with the message "X", the
        /// caller receives an ActionResult&lt;Cell&gt; error with message "X" instead of an
        /// exception.
        /// </summary>
        public ActionResult<Cell> GetCell(int id)
		{
			try
			{
				return proxy.GetCell(token, id);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);

				return ActionResult<Cell>.CreateError(e.Message);
			}
		}

		/// <summary>
		/// Same create pattern as CreateCell: the entity and a TreeElementPreview go to the service
		/// and its ActionResult is returned unchanged.
		/// </summary>
		public ActionResult<TreeElementPreview> CreatePosition(Position position, TreeElementPreview treeElementPreview)
		{
			try
			{
				return proxy.CreatePosition(token, position, treeElementPreview);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        /// <summary>
        /// Forwards the position with its validity range; a failure becomes an error result typed
        /// to TreeElementPreview, the same type a success returns.
        /// </summary>
        public ActionResult<TreeElementPreview> UpdatePosition(Position position, DateTime? validFrom, DateTime? validTo)
		{
			try
			{
				return proxy.UpdatePosition(token, position, validFrom, validTo);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<Position> GetPosition(int id)
		{
			try
			{
				return proxy.GetPosition(token, id);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<Position>.CreateError(e.Message);
			}
		}

		/// <summary>
		/// Unlike the cell and position creates, this one returns an array of tree elements, so
		/// callers must handle several previews coming back from one create.
		/// </summary>
		public ActionResult<TreeElementPreview[]> CreateCouncil(Council council, TreeElementPreview treeElementPreview)
		{
			try
			{
				return proxy.CreateCouncil(token, council, treeElementPreview);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview[]>.CreateError(e.Message);
			}
		}

		public ActionResult<TreeElementPreview> UpdateCouncil(Council council, DateTime? validFrom, DateTime? validTo)
		{
			try
			{
				return proxy.UpdateCouncil(token, council, validFrom, validTo);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<Council> GetCouncil(int id)
		{
			try
			{
				return proxy.GetCouncil(token, id);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<Council>.CreateError(e.Message);
			}
		}

        /// <summary>
        /// Commission, union and council body all use CommonDescription for their data, so the type
        /// alone does not say which kind is meant; the method chosen decides which service
        /// operation is called.
        /// </summary>
        public ActionResult<TreeElementPreview> CreateCommission(CommonDescription entity, TreeElementPreview treeElementPreview)
		{
			try
			{
				return proxy.CreateCommission(token, entity, treeElementPreview);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<TreeElementPreview> UpdateCommission(CommonDescription entity, DateTime? validFrom, DateTime? validTo)
		{
			try
			{
				return proxy.UpdateCommission(token, entity, validFrom, validTo);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<CommonDescription> GetCommission(int id)
		{
			try
			{
				return proxy.GetCommission(token, id);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<CommonDescription>.CreateError(e.Message);
			}
		}

        /// <summary>
        /// Same CommonDescription payload as CreateCommission, but sent to the service's
        /// CreateUnion operation.
        /// </summary>
        public ActionResult<TreeElementPreview> CreateUnion(CommonDescription entity, TreeElementPreview treeElementPreview)
		{
			try
			{
				return proxy.CreateUnion(token, entity, treeElementPreview);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<TreeElementPreview> UpdateUnion(CommonDescription entity, DateTime? validFrom, DateTime? validTo)
		{
			try
			{
				return proxy.UpdateUnion(token, entity, validFrom, validTo);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<CommonDescription> GetUnion(int id)
		{
			try
			{
				return proxy.GetUnion(token, id);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<CommonDescription>.CreateError(e.Message);
			}
		}

        /// <summary>
        /// Same CommonDescription payload again, sent to CreateCouncilBody; the three kinds of
        /// entity differ here only in the operation called.
        /// </summary>
        public ActionResult<TreeElementPreview> CreateCouncilBody(CommonDescription entity, TreeElementPreview treeElementPreview)
		{
			try
			{
				return proxy.CreateCouncilBody(token, entity, treeElementPreview);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<TreeElementPreview> UpdateCouncilBody(CommonDescription entity, DateTime? validFrom, DateTime? validTo)
		{
			try
			{
				return proxy.UpdateCouncilBody(token, entity, validFrom, validTo);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<TreeElementPreview>.CreateError(e.Message);
			}
		}

        public ActionResult<CommonDescription> GetCouncilBody(int id)
		{
			try
			{
				return proxy.GetCouncilBody(token, id);
			}
			catch (Exception e)
			{
                ConfigFile.LogException(e);
				return ActionResult<CommonDescription>.CreateError(e.Message);
			}
		}

        /// <summary>
        /// Returns the non-generic ActionResult, so a caller only learns success or an error, with
        /// no value attached.
        /// </summary>
        public ActionResult DeleteTreeElement(TreeElementPreview treeElementPreview)
        {
            try
            {
                return proxy.DeleteTreeElement(token, treeElementPreview);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<CommonDescription>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Person operations take no TreeElementPreview, so a person is created here without being
        /// placed in the tree.
        /// </summary>
        public ActionResult<Person> CreatePerson(Person person)
        {
            try
            {
                return proxy.CreatePerson(token, person);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<Person>.CreateError(e.Message);
            }
        }

        public ActionResult<Person> UpdatePerson(Person person)
        {
            try
            {
                return proxy.UpdatePerson(token, person);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<Person>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Deletes by identifier only; a failure is reported through the non-generic ActionResult
        /// error.
        /// </summary>
        public ActionResult DeletePerson(int personId)
        {
            try
            {
                return proxy.DeletePerson(token, personId);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult.CreateError(e.Message);
            }
        }

        /// <summary>
        /// The only person query that sends nothing but the token; the service returns every person
        /// it has as one array.
        /// </summary>
        public ActionResult<Person[]> GetPersons()
        {
            try
            {
                return proxy.GetPersons(token);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<Person[]>.CreateError(e.Message);
            }
        }

        public ActionResult<Person> GetPerson(int id)
        {
            try
            {
                return proxy.GetPerson(token, id);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<Person>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Works on the tree element preview directly, with no separate entity object, unlike the
        /// Create methods for typed entities.
        /// </summary>
        public ActionResult<TreeElementPreview> CreateTreeElement(TreeElementPreview treeElementPreview)
        {
            try
            {
                return proxy.CreateTreeElement(token, treeElementPreview);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview>.CreateError(e.Message);
            }
        }

        public ActionResult<TreeElementPreview> UpdateTreeElement(TreeElementPreview treeElementPreview)
        {
            try
            {
                return proxy.UpdateTreeElement(token, treeElementPreview);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Takes the tree element's identifier, not a person identifier, and sends only that with
        /// the token.
        /// </summary>
        public ActionResult DeleteTreeElementPerson(int treeElementId)
        {
            try
            {
                return proxy.DeleteTreeElementPerson(token, treeElementId);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Takes a CouncillorPreview plus a TreeElementPreview, in the same two-argument form as
        /// the other create methods that take a TreeElementPreview.
        /// </summary>
        public ActionResult<TreeElementPreview> CreateCouncillor(CouncillorPreview councillor, TreeElementPreview treeElementPreview)
        {
            try
            {
                return proxy.CreateCouncillor(token, councillor, treeElementPreview);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Unlike the other entity updates, no validity range is passed; only the councillor
        /// preview is sent.
        /// </summary>
        public ActionResult<TreeElementPreview> UpdateCouncillor(CouncillorPreview councillor)
        {
            try
            {
                return proxy.UpdateCouncillor(token, councillor);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview>.CreateError(e.Message);
            }
        }

        public ActionResult DeleteCouncillor(int id)
        {
            try
            {
                return proxy.DeleteCouncillor(token, id);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult.CreateError(e.Message);
            }
        }

        public ActionResult<CouncillorPreview> GetCouncillor(int id)
        {
            try
            {
                return proxy.GetCouncillor(token, id);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<CouncillorPreview>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Selects councillors by council identifier and an optional validity range, all forwarded
        /// unchanged with the token.
        /// </summary>
        public ActionResult<CouncillorPreview[]> GetCouncillors(int councilId, DateTime? validFrom, DateTime? validTo)
        {
            try
            {
                return proxy.GetCouncillors(token, councilId, validFrom, validTo);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<CouncillorPreview[]>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Asks which tree elements a person is linked to, using the optional date as given; an
        /// error comes back as an array-typed ActionResult.
        /// </summary>
        public ActionResult<TreeElementPreview[]> GetTreeElementsByPerson(int personId, DateTime? date)
        {
            try
            {
                return proxy.GetTreeElementsByPerson(token, personId, date);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview[]>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Same lookup as GetTreeElementsByPerson, keyed by a councillor identifier instead.
        /// </summary>
        public ActionResult<TreeElementPreview[]> GetTreeElementsByCouncillor(int councillorId, DateTime? date)
        {
            try
            {
                return proxy.GetTreeElementsByCouncillor(token, councillorId, date);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview[]>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Like CreateCouncil, returns an array of tree elements rather than a single preview.
        /// </summary>
        public ActionResult<TreeElementPreview[]> CreateExternalInstitution(ExternalInstitution institution, TreeElementPreview treeElementPreview)
        {
            try
            {
                return proxy.CreateExternalInstitution(token, institution, treeElementPreview);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview[]>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Forwards the institution with its validity bounds; the result type is a single
        /// TreeElementPreview, unlike the array returned by the matching create.
        /// </summary>
        public ActionResult<TreeElementPreview> UpdateExternalInstitution(ExternalInstitution institution, DateTime? validFrom, DateTime? validTo)
        {
            try
            {
                return proxy.UpdateExternalInstitution(token, institution, validFrom, validTo);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview>.CreateError(e.Message);
            }
        }  
        
        public ActionResult<ExternalInstitution> GetExternalInstitution(int id)
        {
            try
            {
                return proxy.GetExternalInstitution(token, id);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<ExternalInstitution>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Uses the same ExternalInstitution type as CreateExternalInstitution and also returns an
        /// array, but calls the service's CreateUnit operation.
        /// </summary>
        public ActionResult<TreeElementPreview[]> CreateUnit(ExternalInstitution institution, TreeElementPreview treeElementPreview)
        {
            try
            {
                return proxy.CreateUnit(token, institution, treeElementPreview);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview[]>.CreateError(e.Message);
            }
        }

        public ActionResult<TreeElementPreview> UpdateUnit(ExternalInstitution institution, DateTime? validFrom, DateTime? validTo)
        {
            try
            {
                return proxy.UpdateUnit(token, institution, validFrom, validTo);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<TreeElementPreview>.CreateError(e.Message);
            }
        }  
        
        /// <summary>
        /// Reads a unit back as an ExternalInstitution, matching the type used by CreateUnit and
        /// UpdateUnit.
        /// </summary>
        public ActionResult<ExternalInstitution> GetUnit(int id)
        {
            try
            {
                return proxy.GetUnit(token, id);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
                return ActionResult<ExternalInstitution>.CreateError(e.Message);
            }
        }
    }
}
