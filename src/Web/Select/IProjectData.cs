/*
 * Summarises a project with numeric and string identifiers, owner, number, name, state, status,
 * title, system count, comments and timestamps.
 */
namespace Fentedor.Revit.Web.Select;

using System;

public interface IProjectData
{
    int Id { get; }

    int UserId { get; }

    string ProjectId { get; }

    int Number { get; }

    string Name { get; }

    string State { get; }

    string Status { get; }

    string Title { get; }

    int SystemCount { get; }

    string Comments { get; }

    DateTime CreatedAt { get; }

    DateTime UpdatedAt { get; }
}
