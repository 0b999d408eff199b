// Stand-in for the Revit API (RevitAPI.dll): Transaction and TransactionGroup, written from the
// add-in's adapter and purger. Each snapshots the document table at Start and restores it on RollBack.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// What a transaction and a transaction group share: one Start, then RollBack or the kind's own
    /// commit; Dispose while started rolls back. Not a Revit API type.
    /// </summary>
    public abstract class TransactionBase : IDisposable
    {
        private readonly string kind;
        private DocumentState snapshot;
        private TransactionStatus status;

        internal TransactionBase(Document document, string kind)
        {
            this.Document = document ?? throw new ArgumentNullException(nameof(document));
            this.kind = kind;
        }

        internal Document Document { get; }

        public TransactionStatus Start(string name)
        {
            if (this.status != TransactionStatus.Uninitialized)
            {
                throw new InvalidOperationException("The " + this.kind + " has already been started.");
            }

            this.snapshot = this.Begin();
            return this.status = TransactionStatus.Started;
        }

        public TransactionStatus RollBack()
        {
            this.RequireStarted();
            this.End(this.snapshot);
            return this.status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (this.status == TransactionStatus.Started)
            {
                this.RollBack();
            }
        }

        /// <summary>Ends the started transaction or group keeping its changes.</summary>
        protected TransactionStatus Keep()
        {
            this.RequireStarted();
            this.End(null);
            return this.status = TransactionStatus.Committed;
        }

        internal abstract DocumentState Begin();

        /// <param name="restore">The state to restore, or null to keep the changes.</param>
        internal abstract void End(DocumentState restore);

        private void RequireStarted()
        {
            if (this.status != TransactionStatus.Started)
            {
                throw new InvalidOperationException("The " + this.kind + " is not started.");
            }
        }
    }

    /// <summary>
    /// One open transaction per document. RollBack (or Dispose while started) restores the table:
    /// elements created inside become invalid, deleted ones come back, values are restored.
    /// </summary>
    public class Transaction : TransactionBase
    {
        public Transaction(Document document)
            : base(document, "transaction")
        {
        }

        public TransactionStatus Commit() => this.Keep();

        internal override DocumentState Begin() => this.Document.BeginTransaction(this);

        internal override void End(DocumentState restore) => this.Document.EndTransaction(restore);
    }

    /// <summary>
    /// Groups may nest but not start inside a transaction. RollBack restores the state at Start,
    /// undoing transactions committed inside; Assimilate keeps everything.
    /// </summary>
    public class TransactionGroup : TransactionBase
    {
        public TransactionGroup(Document document)
            : base(document, "transaction group")
        {
        }

        public TransactionStatus Assimilate() => this.Keep();

        internal override DocumentState Begin() => this.Document.BeginGroup(this);

        internal override void End(DocumentState restore) => this.Document.EndGroup(this, restore);
    }
}
