/*
 * Deletes every element of type T from a document, apart from excluded ids, using one transaction
 * per element inside a single transaction group. Each deletion that commits is recorded as purged.
 * Any deletion that throws or fails to commit is rolled back on its own and recorded as unpurged,
 * so one element that cannot be deleted does not stop the rest. The group is then assimilated into
 * one undo entry named after the type, such as "Purge - Wall".
 */
using Autodesk.Revit.DB;
using Fentedor.Revit.Logging.Serilog;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.DB.Services
{
	/// <summary>
	/// Provides services for purging a Document.
	/// </summary>
	internal class DocumentPurger : IDocumentPurger
	{
		private readonly ILogger logger;

		public DocumentPurger(ILogger logger)
		{
			this.logger = logger?.ForContextEx<DocumentPurger>() ?? throw new ArgumentNullException(nameof(logger));
		}

		public DocumentPurgeResult Purge<T>(Document document, IEnumerable<ElementId> excludedElementIds) where T : Element
		{
			string elementTypeName = typeof(T).Name;
			this.logger.Debug("Purging Elements of type {ElementType}", elementTypeName);

			DocumentPurgeResult purgeResult = new DocumentPurgeResult();

			// Except also drops duplicate ids; if nothing remains, no transaction group is opened
			// and an empty result is returned.
			List<ElementId> elementIds = document.FilterIds<T>().Except(excludedElementIds).ToList();
			if (elementIds.Count > 0)
			{
				using (TransactionGroup transactionGroup = new TransactionGroup(document))
				{
					transactionGroup.Start("Purge - " + elementTypeName);
					try
					{
						foreach (ElementId elementId in elementIds)
						{
							if (this.TryPurge(document, elementId, elementTypeName))
							{
								purgeResult.PurgedElementIds.Add(elementId);
							}
							else
							{
								purgeResult.UnpurgedElementIds.Add(elementId);
							}
						}

						transactionGroup.Assimilate();
					}
					catch (Exception ex)
					{
						this.logger.Error(ex, "Exception purging Elements of type {ElementType}", elementTypeName);
						// An exception outside the per-element handling rolls back the whole group
						// and is logged, not rethrown.
						transactionGroup.RollBack();
					}
				}
			}

			return purgeResult;
		}

		private bool TryPurge(Document document, ElementId id, string elementTypeName)
		{
			using (Transaction transaction = new Transaction(document))
			{
				transaction.Start($"Purge Element {id.Value}");
				try
				{
					this.logger.Debug("Purging Element - Id: {ElementId}, Type: {ElementType}", id.Value, elementTypeName);
					document.Delete(id);
					// A commit that returns any status other than Committed counts as unpurged,
					// even though no exception was raised.
					return transaction.Commit() == TransactionStatus.Committed;
				}
				catch (Exception ex)
				{
					this.logger.Debug(ex, "Exception purging Element - Id: {ElementId}, Type: {ElementType}", id.Value, elementTypeName);
					transaction.RollBack();
					return false;
				}
			}
		}
	}
}
