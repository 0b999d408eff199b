// Stand-in for the Revit API (RevitAPI.dll): Transaction and TransactionGroup, written from the
// add-in's adapter and purger. Each snapshots the document table at Start and restores it on RollBack.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// One open transaction per document. RollBack (or Dispose while started) restores the table:
    /// elements created inside become invalid, deleted ones come back, values are restored.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly Document document;
        private DocumentState snapshot;
        private TransactionStatus status;

        public Transaction(Document document)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public TransactionStatus Start(string name)
        {
            if (this.status != TransactionStatus.Uninitialized)
            {
                throw new InvalidOperationException("The transaction has already been started.");
            }

            this.snapshot = this.document.BeginTransaction(this);
            return this.status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            this.RequireStarted();
            this.document.EndTransaction(null);
            return this.status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            this.RequireStarted();
            this.document.EndTransaction(this.snapshot);
            return this.status = TransactionStatus.RolledBack;
        }

        public TransactionStatus GetStatus() => this.status;

        public void Dispose()
        {
            if (this.status == TransactionStatus.Started)
            {
                this.RollBack();
            }
        }

        private void RequireStarted()
        {
            if (this.status != TransactionStatus.Started)
            {
                throw new InvalidOperationException("The transaction is not started.");
            }
        }
    }

    /// <summary>
    /// Groups may nest but not start inside a transaction. RollBack restores the state at Start,
    /// undoing transactions committed inside; Assimilate keeps everything.
    /// </summary>
    public class TransactionGroup : IDisposable
    {
        private readonly Document document;
        private DocumentState snapshot;
        private TransactionStatus status;

        public TransactionGroup(Document document)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public TransactionStatus Start(string name)
        {
            if (this.status != TransactionStatus.Uninitialized)
            {
                throw new InvalidOperationException("The transaction group has already been started.");
            }

            this.snapshot = this.document.BeginGroup(this);
            return this.status = TransactionStatus.Started;
        }

        public TransactionStatus Assimilate()
        {
            this.RequireStarted();
            this.document.EndGroup(this, null);
            return this.status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            this.RequireStarted();
            this.document.EndGroup(this, this.snapshot);
            return this.status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (this.status == TransactionStatus.Started)
            {
                this.RollBack();
            }
        }

        private void RequireStarted()
        {
            if (this.status != TransactionStatus.Started)
            {
                throw new InvalidOperationException("The transaction group is not started.");
            }
        }
    }
}
