/*
 * Repeats the project summary fields and adds postal code, address, remarks and the project's
 * systems. It does not extend IProjectData, so the shared fields are declared twice.
 */
namespace Fentedor.Revit.Web.Select;

using System;
using System.Collections.Generic;

public interface IProjectDetailData
{
    int Id { get; }

    int UserId { get; }

    string ProjectId { get; }

    int Number { get; }

    string Name { get; }

    string State { get; }

    string PostalCode { get; }

    string Address { get; }

    string Status { get; }

    string Remarks { get; }

    string Title { get; }

    int SystemCount { get; }

    string Comments { get; }

    DateTime CreatedAt { get; }

    DateTime UpdatedAt { get; }

    IEnumerable<ISelectSystemDetailData> Systems { get; }
}
