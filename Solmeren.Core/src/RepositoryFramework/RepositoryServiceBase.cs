using DevExpress.Xpo;

namespace Solmeren.Core.RepositoryFramework
{
    /// <summary>
    /// Base for repository services that share one UnitOfWork, so a chain of service calls works
    /// inside the same unit and transaction.
    /// </summary>
    public abstract class RepositoryServiceBase
    {
        private Session session;
        public UnitOfWork UnitOfWork { get; private set; }

        /// <summary>
        /// Se o unit of work for diferente de nulo retorna o mesmo
        /// Se for nulo devolve uma session
        /// </summary>
        public Session Session
        {
            // When no UnitOfWork was given, a session is created on first use and reused after.
            get { return this.UnitOfWork ?? (session ?? (session = new Session())); }
        }

        /// <summary>
        /// Construtor para quando for usar uma cadeia
        /// de chamadas dos servicos e precisa ter a mesma
        /// thread em um processamento
        /// </summary>
        /// <param name="unitOfWork"></param>
        public RepositoryServiceBase(UnitOfWork unitOfWork)
        {
            this.UnitOfWork = unitOfWork;
        }

        public virtual void Commit()
        {
            // Without a UnitOfWork every commit and transaction call below quietly does nothing.
            if (this.UnitOfWork != null)
                this.UnitOfWork.CommitChanges();
        }

        public void BeginTransaction()
        {
            if (this.UnitOfWork != null)
            {
                // Checking InTransaction first keeps a second BeginTransaction from being started
                // on an already open transaction.
                if (UnitOfWork.InTransaction == false)
                    this.UnitOfWork.BeginTransaction();
            }
        }

        public void CommitTransaction()
        {
            if (this.UnitOfWork != null)
            {
                // Committing or rolling back only when a transaction is open lets callers call
                // these unconditionally.
                if (this.UnitOfWork.InTransaction == true)
                    this.UnitOfWork.CommitTransaction();
            }
        }

        public void RollbackTransaction()
        {
            if (this.UnitOfWork != null)
            {
                if (this.UnitOfWork.InTransaction == true)
                    this.UnitOfWork.RollbackTransaction();
            }
        }
    }
}
